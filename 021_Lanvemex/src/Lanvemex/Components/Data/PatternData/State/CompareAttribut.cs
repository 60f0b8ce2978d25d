using System;

namespace Lanvemex.Components.Data.PatternData.State {
	/// <summary>
	/// Values which represent a common compare attributes
	/// </summary>
	[Flags]
	public enum CompareAttribut : ushort {
		/// <summary>
		/// Undefined
		/// </summary>
		Undefined = 0,

		/// <summary>
		/// Attributes are equal to others
		/// </summary>
		Equal = 0x0001,

		/// <summary>
		/// Attributes are smaller than others
		/// </summary>
		Lower = 0x0002,

		/// <summary>
		/// Attribute is greater than others
		/// </summary>
		Greater = 0x0004,
	} //enum CompareAttribut
} //namespace Lanvemex.Components.Data.PatternData.State

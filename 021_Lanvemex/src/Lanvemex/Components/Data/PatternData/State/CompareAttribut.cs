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

		/// <summary>
		/// Compared with a list of colours
		/// </summary>
		List = 0x0008,

		/// <summary>
		/// Compared with a single colour
		/// </summary>
		SingleColor = 0x0010,

		/// <summary>
		/// Not one of the colours
		/// </summary>
		NotOneColor = 0x0020,
	} //enum CompareAttribut
} //namespace Lanvemex.Components.Data.PatternData.State

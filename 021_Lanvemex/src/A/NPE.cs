using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData.Tables;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: NPE.J(information, value) is information.ShapeLineKeys = value: ShapeToForm sets a reference line's keys.
	/// </summary>
	internal static class NPE
	{
		public static void J(IRasterizeInformation information, Key16[] value)
		{
			information.ShapeLineKeys = value;
		}
	}
}

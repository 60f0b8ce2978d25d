using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData.Tables;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: PTZ.J(key) is key.GetShapeLineMainNumber(), the main number of a shape
	/// line key: the shape lines business (A/ShapeLines.Closures.cs) compares it with a main number ("PTZ.J(key) ==
	/// mainNumber") and builds the key of the same main line with another sub number from it through CTZ.J.
	/// </summary>
	internal static class PTZ
	{
		public static ushort J(Key16 key)
		{
			return key.GetShapeLineMainNumber();
		}
	}
}

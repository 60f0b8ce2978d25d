using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData.Tables;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: CTZ.J(key, mainNumber, subNumber) is key.CreateShapeLineKey(mainNumber,
	/// subNumber): the shape lines business (A/ShapeLines.Closures.cs) "builds a key with the same main number as the given
	/// key and a fixed sub number" with it, the main number being PTZ.J(key) or a line's TEZ.J.
	/// </summary>
	internal static class CTZ
	{
		public static Key16 J(Key16 key, ushort mainNumber, ushort subNumber)
		{
			return key.CreateShapeLineKey(mainNumber, subNumber);
		}
	}
}

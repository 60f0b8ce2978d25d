using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData;
using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.Data.PatternData.Tables;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: EFK.J() is DataColor.Empty, the colour an item starts with: the shape
	/// line, row range mark and TableItemRefFabricPiece items replace it with one derived from their key while it is still that
	/// value.
	/// </summary>
	internal static class EFK
	{
		public static DataColor J()
		{
			return DataColor.Empty;
		}
	}
}

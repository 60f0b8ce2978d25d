using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData.Tables;

namespace A
{
	/// <summary>
	/// A colour key definition as the colour key it is (RasterizeShapeElement.CutEdgeAndFill's gore fill writes the centre line's
	/// colours by it).
	/// </summary>
	internal static class ColorKeyDefinitionsExtensions
	{
		public static Key16 ToKey16(this ColorKeyDefinitions definition)
		{
			return new Key16((ushort)definition);
		}
	}
}

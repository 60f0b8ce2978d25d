using Lanvemex.Components.Business;
using Lanvemex.Components.Data.PatternData.Tables;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: ZYZ.J(line, parameter) is line.GetLineObject(parameter): the shape lines
	/// business (A/ShapeLines.LineRecords.cs) builds the line object of a line and of its connected line, as the
	/// readable ShapeLineBusiness.CalculateCoordinates does (item.GetLineObject(parameter)).
	/// </summary>
	internal static class ZYZ
	{
		public static LineObject J(ITableItemRefShapeLine line, IShapeLineParameter parameter)
		{
			return line.GetLineObject(parameter);
		}
	}
}

using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.Data.PatternData.Grading;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: SOX.J(shapeData) is shapeData.Grading, the grading data whose tables (a table presenter) the
	/// grading templates read their measurement, formula, dimensioning and grading point tables from
	/// (UCL, MCL, TDI, RDI) and ShapeToForm its density table.
	/// </summary>
	internal static class SOX
	{
		public static IGradingData J(IShapeData shapeData)
		{
			return shapeData.Grading;
		}
	}
}

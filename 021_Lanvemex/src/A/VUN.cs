using Lanvemex.Components.Business;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: VUN.WH(lineObject, coordinateType, connected, parameter, offset) is
	/// lineObject.CalculateCoordinates(coordinateType, previousLine, parameter, offset), whose four parameters
	/// the call gives in order: the shape lines business (A/ShapeLines.LineRecords.cs) leaves the line as it is when
	/// it answers false, as ShapeLineBusiness.CalculateCoordinates does with LockChanged, which hands on to it.
	/// </summary>
	internal static class VUN
	{
		public static bool WH(LineObject lineObject, CoordinateType coordinateType, ILineObject previousLine, IShapeLineParameter parameter, int offset)
		{
			return lineObject.CalculateCoordinates(coordinateType, previousLine, parameter, offset);
		}
	}
}

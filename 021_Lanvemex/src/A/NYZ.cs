using Lanvemex.Components.Business;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: NYZ.J(lineObject, coordinateType) is
	/// lineObject.LockTypeChanged(coordinateType): the shape lines business (A/ShapeLines.LineRecords.cs) reads from
	/// it whether the line is to become a main line type again (convertToMainLine), as
	/// ShapeLineBusiness.CalculateCoordinates reads setMainLineType.
	/// </summary>
	internal static class NYZ
	{
		public static bool J(LineObject lineObject, CoordinateType coordinateType)
		{
			return lineObject.LockTypeChanged(coordinateType);
		}
	}
}

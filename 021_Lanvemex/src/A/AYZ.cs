using Lanvemex.Vision.Business;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: AYZ.J(this) is the shape lines' RecreateSubLines: the shape lines business
	/// (A/ShapeLines.LineRecords.cs) recalculates the next line only while it is not set and sets it around that call
	/// (OJZ), as ShapeLineBusiness.CalculateCoordinates does with RecreateSubLines.
	/// </summary>
	internal static class AYZ
	{
		public static bool J(ShapeLines owner)
		{
			return owner.RecreateSubLines;
		}
	}
}

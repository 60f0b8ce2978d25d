using Lanvemex.Vision.Business;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: OJZ.J(this, value) sets the shape lines' RecreateSubLines, set before the
	/// nested calculation and cleared after it (A/ShapeLines.LineRecords.cs), as
	/// ShapeLineBusiness.CalculateCoordinates does.
	/// </summary>
	internal static class OJZ
	{
		public static void J(ShapeLines owner, bool value)
		{
			owner.RecreateSubLines = value;
		}
	}
}

using Lanvemex.Components.Business;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: RWZ.WH(lineObject) is lineObject.IsEndRowCompensationRow, written to the
	/// line's IsEndRowCompensationRow (A/ShapeLines.LineRecords.cs: YWZ.J(line, RWZ.WH(lineObject))).
	/// </summary>
	internal static class RWZ
	{
		public static bool WH(LineObject lineObject)
		{
			return lineObject.IsEndRowCompensationRow;
		}
	}
}

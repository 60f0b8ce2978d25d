namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: ELZ.J(line) is line.IsRightHalf: RasterizeShapeElement.WideningAndFillOptions asks a widening's data for the
	/// line's side (RegionizedElementEntry.GetRegionizedData's isInnerOrRight), and RasterizeSingleShape.PlaceMarks anchors
	/// the marks on a right half line where no left half one (APHH) is found.
	/// </summary>
	internal static class ELZ
	{
		public static bool J(FVV line)
		{
			return line.IsRightHalf;
		}
	}
}

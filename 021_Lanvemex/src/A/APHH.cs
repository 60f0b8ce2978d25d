namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: APHH.J(line) is line.IsLeftHalf: RasterizeSingleShape.PlaceMarks anchors the marks on
	/// the reference element's first left half line, else on a right half one (ELZ).
	/// </summary>
	internal static class APHH
	{
		public static bool J(FVV line)
		{
			return line.IsLeftHalf;
		}
	}
}

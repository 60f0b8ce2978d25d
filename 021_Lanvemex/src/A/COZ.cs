namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: COZ.J(line) is the line item's IsStartForMainLine: RasterizeSingleShape.PlaceMarks anchors the marks at the reference element's first start line of the left half, else of the right half.
	/// </summary>
	internal static class COZ
	{
		public static bool J(FVV line)
		{
			return line.LineItem.IsStartForMainLine;
		}
	}
}

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: PJE.J(converter) is the single shape rasterizer's HasRightHalf: ShapeToForm moves the right side and leaves out its border columns only where it has one (AJE the left).
	/// </summary>
	internal static class PJE
	{
		public static bool J(RasterizeSingleShape converter)
		{
			return converter.HasRightHalf;
		}
	}
}

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: AJE.J(converter) is the single shape rasterizer's HasLeftHalf: ShapeToForm moves the left side and leaves out its border columns only where it has one (PJE the right).
	/// </summary>
	internal static class AJE
	{
		public static bool J(RasterizeSingleShape converter)
		{
			return converter.HasLeftHalf;
		}
	}
}

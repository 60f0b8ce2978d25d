
namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: GLZ.J(ams) is ams.TargetHeight: RasterizeShapeElement.WideningAndFillOptions HH and actb clamp the last row of a fill to "the form's rows" with it.
	/// </summary>
	internal static class GLZ
	{
		public static int J(OVV context)
		{
			return context.TargetHeight;
		}
	}
}

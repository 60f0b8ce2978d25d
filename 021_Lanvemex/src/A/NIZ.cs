using Lanvemex.Components.Business;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: NIZ.J(ams) is ams.CurrentWorkingMode (the rasterizer context's one enum value): RasterizeShapeElement.WideningAndFillOptions actb and RasterizeSingleShape's PlaceMarks and AddElement compare it with a working mode.
	/// </summary>
	internal static class NIZ
	{
		public static FormCreationWorkingMode J(OVV context)
		{
			return context.CurrentWorkingMode;
		}
	}
}

using Lanvemex.Components.Data.PatternData.Shape;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: AKZ.J(context) is context.CurrentSingleShape: ShapeToForm, RasterizeSingleShape and the rasterizer read the single shape
	/// being formed through it (its shape data, metadata, width, height, line table and elements).
	/// </summary>
	internal static class AKZ
	{
		public static ISingleShape J(OVV context)
		{
			return context.CurrentSingleShape;
		}
	}
}

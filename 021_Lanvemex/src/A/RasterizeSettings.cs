using Lanvemex.Components.Data;

namespace A
{
	/// <summary>
	/// The shape rasterizer's settings (its state's Settings, read by ShapeGroup): the default
	/// knitting element that fills the rows of a line asking for it, and whether it is used. Empty
	/// and not used until set, the empty value a new user has.
	/// </summary>
	internal sealed class RasterizeSettings
	{
		public FKey16 DefaultKnittingElement { get; set; }

		public bool UseDefaultKnittingElement { get; set; }
	}
}

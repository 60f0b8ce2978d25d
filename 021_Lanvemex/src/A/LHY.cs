using System.Windows.Media;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: LHY.J(visual) is visual.RenderOpen(), as the readable copies of the
	/// same drawing (010 ColorOption.RenderBitmap, FatSubstitute's icon) write it.
	/// </summary>
	internal static class LHY
	{
		public static DrawingContext J(DrawingVisual visual)
		{
			return visual.RenderOpen();
		}
	}
}

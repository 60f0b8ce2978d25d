using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: THY.J(bitmap, visual) is bitmap.Render(visual), as the readable copies
	/// of the same drawing (010 ColorOption.RenderBitmap, FatSubstitute's icon) write it.
	/// </summary>
	internal static class THY
	{
		public static void J(RenderTargetBitmap bitmap, Visual visual)
		{
			bitmap.Render(visual);
		}
	}
}

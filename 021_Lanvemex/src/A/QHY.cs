using System.Windows.Media.Imaging;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: QHY.J(source) is source.GetBitmap(), the tree's conversion of a WPF
	/// bitmap to a GDI+ bitmap (004 BitmapSourceExtension), which BrushExtension.CreateWin32Bitmap's
	/// comment names.
	/// </summary>
	internal static class QHY
	{
		public static System.Drawing.Bitmap J(BitmapSource source)
		{
			return source.GetBitmap();
		}
	}
}

using System.Windows.Input;
using Lanvemex.Infrastructure;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: KHY.J(bitmap) is WpfCursorFromBitmap.CreateCursor(bitmap), the tree's
	/// cursor made from a Win32 bitmap, which BrushExtension.CreateCursor's comment names.
	/// </summary>
	internal static class KHY
	{
		public static Cursor J(System.Drawing.Bitmap bitmap)
		{
			return WpfCursorFromBitmap.CreateCursor(bitmap);
		}
	}
}

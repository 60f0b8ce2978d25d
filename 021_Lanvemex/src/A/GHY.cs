using System.Windows.Media;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: GHY.J(brush, width, height) is brush.CreateWin32Bitmap(width, height):
	/// BrushExtension.CreateCursor builds the cursor "from the Win32 bitmap of the brush" (its own comment).
	/// </summary>
	internal static class GHY
	{
		public static System.Drawing.Bitmap J(Brush brush, int width, int height)
		{
			return brush.CreateWin32Bitmap(width, height);
		}
	}
}

/*
 * Turns a bitmap into a WPF Cursor by wrapping the icon handle from Bitmap.GetHicon in a
 * SafeHandle and passing that to CursorInteropHelper.Create. The BitmapSource overload first
 * converts its input to a System.Drawing bitmap through BitmapFromWpfCursorConversion. Releasing
 * the handle calls the user32 DestroyIcon on it.
 */
using System;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Input;
using System.Windows.Interop;

namespace Lanvemex.Infrastructure
{
    public class WpfCursorFromBitmap : SafeHandle
    {
        protected WpfCursorFromBitmap(Bitmap cursorBitmap)
            : base(IntPtr.Zero, ownsHandle: true)
        {
            handle = cursorBitmap.GetHicon();
        }

        public static Cursor CreateCursor(Bitmap cursorBitmap)
        {
            WpfCursorFromBitmap cursorFromBitmap = new WpfCursorFromBitmap(cursorBitmap);
            return CursorInteropHelper.Create(cursorFromBitmap);
        }

        public static Cursor CreateCursor(System.Windows.Media.Imaging.BitmapSource cursorBitmap)
        {
            System.Drawing.Bitmap bitmap = BitmapFromWpfCursorConversion.ImageFromBitmapSource(cursorBitmap, (int)cursorBitmap.Width, (int)cursorBitmap.Height, 0, 0);
            return CreateCursor(bitmap);
        }

        protected override bool ReleaseHandle()
        {
            bool result = DestroyIcon(handle);
            // Zeroing the handle after DestroyIcon makes IsInvalid report true from then on.
            handle = IntPtr.Zero;
            return result;
        }

        [DllImport("user32", EntryPoint = "DestroyIcon")]
        private static extern bool DestroyIcon(IntPtr hIcon);

        public override bool IsInvalid => handle == IntPtr.Zero;
    }
}

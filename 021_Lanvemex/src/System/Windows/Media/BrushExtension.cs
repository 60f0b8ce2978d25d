using System.Windows.Media.Imaging;

namespace System.Windows.Media
{
    using A;

    /// <summary>
    /// Provides extension methods for <see cref="Brush"/> object type.
    /// </summary>
    public static class BrushExtension
    {
        /// <summary>
        /// Generates a new <see cref="BitmapSource"/> with the fill of the brush as specified.
        /// Use the properties <seealso cref="FrameworkElement.ActualWidth"/> and <seealso cref="FrameworkElement.ActualHeight"/> of the <see cref="FrameworkElement"/> where the brush is used as parameter to display it at the same size.
        /// </summary>
        /// <param name="brush">The brush to use for drawing.</param>
        /// <param name="xpos">The horizontal size of the<seealso cref="Bitmap"/>.</param>
        /// <param name="ypos">The vertical size of the<seealso cref="Bitmap"/>.</param>
        public static BitmapSource CreateBitmap(this System.Windows.Media.Brush brush, int xpos, int ypos)
        {
            // Width and height are pixel counts. A zero or negative size is not caught here.
            RenderTargetBitmap bitmap = XHY.J(xpos, ypos, ConstantTable.ReadDouble(352), ConstantTable.ReadDouble(360), NHY.J());

            DrawingVisual visual = IHY.J();

            DrawingContext context = LHY.J(visual);
            
            // The drawing context must be closed before the visual is rendered, or the rectangle
            // is not committed.
            try
            {
                SHY.J(context, brush, null, new Rect(ConstantTable.ReadDouble(368), ConstantTable.ReadDouble(376), xpos, ypos));
            }
            
            finally
            {
                if (context != null)
                {
                    QUJ.J(context);
                }
            }

            // The rendered bitmap is frozen, so it becomes read-only and can be used from other
            // threads.
            THY.J(bitmap, visual);
            
            FHY.J(bitmap);
            
            return (bitmap);
        }

        /// <summary>
        /// Generates a new <see cref="Bitmap"/> with the fill of the brush as specified.
        /// Use the properties <seealso cref="FrameworkElement.ActualWidth"/> and <seealso cref="FrameworkElement.ActualHeight"/> of the <see cref="FrameworkElement"/> where the brush is used as parameter to display it at the same size.
        /// </summary>
        /// <param name="brush">The brush to use for drawing.</param>
        /// <param name="xpos">The horizontal size of the<seealso cref="Bitmap"/>.</param>
        /// <param name="ypos">The vertical size of the<seealso cref="Bitmap"/>.</param>
        public static System.Drawing.Bitmap CreateWin32Bitmap(this System.Windows.Media.Brush brush, int xpos, int ypos)
        {
            // Converts the WPF rendering of the brush to a GDI+ bitmap. The caller owns and must
            // dispose the result.
            return QHY.J(MHY.J(brush, xpos, ypos));
        }

        /// <summary>
        /// Generates a new <see cref="System.Windows.Input.Cursor"/> with the fill of the brush as specified.
        /// </summary>
        /// <param name="brush">The brush to use for drawing.</param>
        /// <param name="xpos">The horizontal size of the<seealso cref="Bitmap"/>.</param>
        /// <param name="ypos">The vertical size of the<seealso cref="Bitmap"/>.</param>
        public static System.Windows.Input.Cursor CreateCursor(this System.Windows.Media.Brush brush, int xpos, int ypos)
        {
            // The cursor is built from the Win32 bitmap of the brush.
            return KHY.J(GHY.J(brush, xpos, ypos));
        }
    }
}

/*
 * Extension and helper methods that move images between WPF's BitmapSource and System.Drawing's
 * Bitmap, save and load image files, composite an overlay onto a base image, and scale an image.
 * The Bitmap conversions copy raw pixel bytes straight into locked GDI+ memory, while
 * CreateFromBitmap goes the other way by round-tripping through an in-memory PNG. All three
 * OverlayImage overloads share the same rule: targetRect must lie wholly inside the base image's
 * bounds, measured in device-independent units and not pixels. The GeometryDrawing overload wraps
 * its drawing in a brush and hands it to the brush overload.
 */
namespace System.Windows.Media.Imaging
{
    using System.Drawing;
    using System.Drawing.Imaging;
    using System.IO;
    using System.Windows.Interop;

    public static class BitmapSourceExtension
    {
        public static Bitmap GetBitmap(this BitmapSource bitmapSource)
        {
            // The parameterless Bitmap constructor gives a 32bpp ARGB bitmap, and CopyPixels
            // writes the source's bytes into it row by row at the destination stride, with no
            // format conversion.
            Bitmap bitmap = new Bitmap(bitmapSource.PixelWidth, bitmapSource.PixelHeight);
            BitmapData data = bitmap.LockBits(new Rectangle(Point.Empty, bitmap.Size), ImageLockMode.WriteOnly, bitmap.PixelFormat);
            bitmapSource.CopyPixels(Int32Rect.Empty, data.Scan0, data.Stride * data.Height, data.Stride);
            bitmap.UnlockBits(data);
            return bitmap;
        }

        public static Bitmap GetBitmap(this BitmapSource bitmapSource, int left, int top, int right, int bottom)
        {
            // The bitmap grows by the margin on each side, e.g. a 100x50 source with left 2, top
            // 3, right 4, bottom 5 gives a 106x58 bitmap, and the source lands 3 rows down and 2
            // pixels in.
            Bitmap bitmap = new Bitmap(bitmapSource.PixelWidth + left + right, bitmapSource.PixelHeight + top + bottom);
            BitmapData data = bitmap.LockBits(new Rectangle(Point.Empty, bitmap.Size), ImageLockMode.WriteOnly, bitmap.PixelFormat);
            // The offset uses 4 bytes per pixel, matching the 32bpp bitmap. CopyPixels writes
            // rows using the destination stride, starting top rows down.
            bitmapSource.CopyPixels(Int32Rect.Empty, data.Scan0 + (top * data.Stride) + (left * 4), (data.Height - top) * data.Stride - (left * 4), data.Stride);
            bitmap.UnlockBits(data);
            return bitmap;
        }

        public static void SaveToFile(this BitmapSource bitmapSource, string fileName)
        {
            // The output is always PNG, whatever extension fileName has, and File.Create replaces
            // any existing file.
            PngBitmapEncoder pngBitmapEncoder = new PngBitmapEncoder();
            pngBitmapEncoder.Frames.Add(BitmapFrame.Create(bitmapSource));
            using (Stream fileStream = File.Create(fileName))
            {
                pngBitmapEncoder.Save(fileStream);
            }
        }

        public static BitmapSource LoadSizedImage(string fileName, int decodePixelWidth, int decodePixelHeight)
        {
            var bmp = new BitmapImage();
            bmp.BeginInit();
            // Only positive sizes are applied, so 0 or a negative value leaves that dimension to
            // the decoder; setting just one keeps the image's aspect ratio.
            if (decodePixelWidth > 0)
            {
                bmp.DecodePixelWidth = decodePixelWidth;
            }
            if (decodePixelHeight > 0)
            {
                bmp.DecodePixelHeight = decodePixelHeight;
            }
            // GetFullPath turns a relative name into the absolute path that the Uri constructor
            // needs.
            bmp.UriSource = new Uri(Path.GetFullPath(fileName));
            bmp.CreateOptions = BitmapCreateOptions.IgnoreColorProfile;
            bmp.CacheOption = BitmapCacheOption.OnDemand;
            bmp.EndInit();
            return bmp;
        }

        /// <summary>
        /// dummy is never read and only lets this be called as an extension; a null bitmap yields
        /// null.
        /// </summary>
        public static BitmapSource CreateFromBitmap(this BitmapSource dummy, System.Drawing.Bitmap bitmap)
        {
            if (bitmap != null)
            {
                using (MemoryStream memory = new MemoryStream())
                {
                    bitmap.Save(memory, System.Drawing.Imaging.ImageFormat.Png);
                    memory.Position = 0;
                    BitmapImage bitmapimage = new BitmapImage();
                    bitmapimage.BeginInit();
                    bitmapimage.StreamSource = memory;
                    // OnLoad reads the whole stream during EndInit, which is needed because the
                    // MemoryStream is disposed when the using block ends.
                    bitmapimage.CacheOption = BitmapCacheOption.OnLoad;
                    bitmapimage.EndInit();

                    return bitmapimage;
                }
            }
            return null;
        }

        public static BitmapSource OverlayImage(this BitmapSource baseImage, BitmapSource overlayImageSource, Rect targetRect)
        {
            if (baseImage == null) throw new ArgumentNullException("baseImage");
            if (overlayImageSource == null) throw new ArgumentNullException("overlayImageSource");

            // Width and Height are in device-independent units, so with a DPI other than 96 this
            // rectangle is not the pixel size; Contains fails unless targetRect fits entirely
            // inside it.
            Rect baseRect = new Rect(0, 0, baseImage.Width, baseImage.Height);
            if (!baseRect.Contains(targetRect))
            {
                throw new ArgumentException("targetRect is invalid");
            }

            DrawingVisual drawingVisual = new DrawingVisual();
            using (DrawingContext drawingContext = drawingVisual.RenderOpen())
            {
                drawingContext.DrawImage(baseImage, baseRect);
                drawingContext.DrawImage(overlayImageSource, targetRect);
            }

            // Rendering at 96 DPI makes one unit one pixel; the casts truncate fractional sizes.
            var resultBitmap = new RenderTargetBitmap(
                (int)baseImage.Width, (int)baseImage.Height, 96, 96, PixelFormats.Default);
            resultBitmap.Render(drawingVisual);

            return BitmapFrame.Create(resultBitmap);
        }

        public static BitmapSource OverlayImage(this BitmapSource baseImage, GeometryDrawing overlayDrawing, Rect targetRect)
        {
            if (baseImage == null) throw new ArgumentNullException("baseImage");
            if (overlayDrawing == null) throw new ArgumentNullException("overlayDrawing");

            Rect baseRect = new Rect(0, 0, baseImage.Width, baseImage.Height);
            if (!baseRect.Contains(targetRect))
            {
                throw new ArgumentException("targetRect is invalid");
            }

            // DrawingBrush stretches its content to fill by default, so the geometry is scaled to
            // fit targetRect rather than drawn at its own coordinates.
            var brush = new DrawingBrush();
            var drawingGroup = new DrawingGroup();
            using (DrawingContext drawingContext = drawingGroup.Open())
            {
                drawingContext.DrawDrawing(overlayDrawing);
            }

            brush.Drawing = drawingGroup;

            return OverlayImage(baseImage, brush, targetRect);
        }

        public static BitmapSource OverlayImage(this BitmapSource baseImage, DrawingBrush overlayBrush, Rect targetRect)
        {
            if (baseImage == null) throw new ArgumentNullException("baseImage");
            if (overlayBrush == null) throw new ArgumentNullException("overlayBrush");

            Rect baseRect = new Rect(0, 0, baseImage.Width, baseImage.Height);
            if (!baseRect.Contains(targetRect))
            {
                throw new ArgumentException("targetRect is invalid");
            }

            var drawingVisual = new DrawingVisual();
            using (DrawingContext drawingContext = drawingVisual.RenderOpen())
            {
                drawingContext.DrawImage(baseImage, baseRect);

                // A null pen fills targetRect with the brush and draws no outline.
                drawingContext.DrawRectangle(overlayBrush, null, targetRect);
            }

            var resultBitmap = new RenderTargetBitmap((int)baseImage.Width, (int)baseImage.Height, 96, 96, PixelFormats.Default);

            resultBitmap.Render(drawingVisual);

            return BitmapFrame.Create(resultBitmap);
        }

        public static BitmapSource Resize(this BitmapSource bitmapSource, double width, double height)
        {
            if (bitmapSource == null)
            {
                throw new ArgumentNullException(nameof(bitmapSource));
            }

            if (width < 1.0)
            {
                throw new ArgumentOutOfRangeException(nameof(width));
            }

            if (height < 1.0)
            {
                throw new ArgumentOutOfRangeException(nameof(height));
            }

            // Scale factors are target over current size in device-independent units, e.g. a
            // 200-wide source resized to 100 gives 0.5.
            return new TransformedBitmap(bitmapSource, new ScaleTransform(width / bitmapSource.Width, height / bitmapSource.Height));
        }
    }
}

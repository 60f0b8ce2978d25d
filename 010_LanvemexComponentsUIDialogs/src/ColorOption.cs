/*
 * Wraps a DataColor for binding, together with a separately held InitialColor and a 16×16 swatch
 * image of the current color. Setting Color replaces DataColor with a new instance. The DataColor
 * setter then raises change notifications for Color, InitialColor and ColorImage as well as
 * itself. ColorPopupOpened copies the current color into InitialColor at the moment the handler
 * runs.
 */
#region using Directives

using System.Windows.Media;
using System.Windows.Media.Imaging;
using Lanvemex.Components.Business;
using Lanvemex.Components.Data;
using System.Windows;
#endregion

namespace Lanvemex.Components.UI.Dialogs
{
    public class ColorOption : BindingBase
    {
        /// <summary>
        /// Every constructor replaces this instance through the DataColor setter, which raises the
        /// notifications.
        /// </summary>
        private DataColor dataColor = new DataColor();
        /// <summary>
        /// Every constructor assigns InitialColor, so this default only decides whether that first
        /// assignment raises a change notification.
        /// </summary>
        private Color initialColor = Colors.DarkRed; // InitialColor must be != Color

        public ColorOption(DataColor dataColor, Color initialColor)
        {
            DataColor = dataColor;
            InitialColor = initialColor;
        }

        public ColorOption(Color color, Color initialColor)
        {
            DataColor = new DataColor(color);
            InitialColor = initialColor;
        }

        public ColorOption(Color color)
        {
            DataColor = new DataColor(color);
            InitialColor = color;
        }

        public ColorOption(DataColor dataColor)
        {
            DataColor = dataColor;
            InitialColor = dataColor.Color;
        }

        /// <summary>
        /// The current color starts as black and InitialColor as DarkRed, so the two differ.
        /// </summary>
        public ColorOption()
        {
            DataColor = new DataColor(Colors.Black);
            InitialColor = Colors.DarkRed;
        }

        public Color Color
        {
            get
            {
                return dataColor.Color;
            }
            set
            {
                // The comparison skips allocating a new DataColor, and skips the notifications,
                // when the color is unchanged.
                if (dataColor.Color != value)
                {
                    DataColor = new DataColor(value);
                }
            }
        }

        public DataColor DataColor
        {
            get
            {
                return dataColor;
            }
            set
            {
                // Uses DataColor's != operator; an equal value changes nothing and raises no
                // notification.
                if (dataColor != value)
                {
                    dataColor = value;
                    OnAutoPropertyChanged();
                    // ColorImage and Color are derived from dataColor, so listeners must be told
                    // to read them again.
                    OnPropertyChanged(() => Color);
                    OnPropertyChanged(() => InitialColor);
                    OnPropertyChanged(() => ColorImage);
                }
            }
        }

        public ImageSource ColorImage
        {
            get
            {
                // Each read renders a new bitmap; nothing is cached.
                return RenderBitmap(DataColor.Color);
            }
        }

        public Color InitialColor
        {
            get
            {
                return initialColor;
            }
            set
            {
                if (initialColor != value)
                {
                    initialColor = value;
                    OnAutoPropertyChanged();
                }
            }
        }

        public void ColorPopupOpened(object sender, RoutedEventArgs e)
        {
            InitialColor = DataColor.Color;
        }

        internal static ImageSource RenderBitmap(Color col)
        {
            // A 16×16 pixel bitmap at 96 dpi with 32-bit premultiplied BGRA pixels.
            RenderTargetBitmap rtb = new RenderTargetBitmap(16, 16, 96, 96, PixelFormats.Pbgra32);
            DrawingVisual visual = new DrawingVisual();
            // The default Rect starts at 0,0, so the square fills the whole bitmap.
            Rect rect = new Rect();
            rect.Width = 16;
            rect.Height = 16;

            using (DrawingContext context = visual.RenderOpen())
            {
                // A null pen draws the rectangle without an outline.
                context.DrawRectangle(new SolidColorBrush(col), null, rect);
            }
            rtb.Render(visual);

            return rtb;
        }
    }
}

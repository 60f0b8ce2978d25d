using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using Lanvemex.Components.Data.PatternData.PrintData;
using Lanvemex.Components.UI.UserControls;
using Lanvemex.Components.ViewModelFactory;

namespace Lanvemex.Components.UI
{
    /// <summary>
    /// The panel that shows one part (header, body or footer) of a layout page: on
    /// <see cref="Refresh"/> it places each visible print item of the part at its position, scaled
    /// and rotated as the item says, with the panel's data source as the item's data.
    /// </summary>
    internal sealed class PrintPanel : Canvas
    {
        private readonly IPrintItems _items;
        private readonly PrintContext _printContext;
        private readonly PrintMode _part;

        public PrintPanel(IPrintItems items, PrintContext printContext, PrintMode part)
        {
            _items = items;
            _printContext = printContext;
            _part = part;
            // The templates of the items it shows.
            Resources.MergedDictionaries.Add(new ResourceDictionary { Source = new System.Uri("/Lanvemex;component/Printing/PrintResources.xaml", System.UriKind.Relative) });
        }

        /// <summary>
        /// Whether the panels' items can be edited (set by the customer layout page).
        /// </summary>
        public static bool IsEditable { get; set; }

        public Size Size
        {
            get { return new Size(Width, Height); }
            set
            {
                Width = value.Width;
                Height = value.Height;
            }
        }

        /// <summary>
        /// The shape whose data the items' fields show.
        /// </summary>
        public IShapeDataViewModel DataSource { get; set; }

        public void Refresh()
        {
            Children.Clear();
            if (_items == null)
            {
                return;
            }
            foreach (IPrintItemBase item in _items.Items)
            {
                if (item.IsHidden)
                {
                    continue;
                }
                var element = new ContentPresenter { Content = item, DataContext = DataSource, IsHitTestVisible = IsEditable };
                var transform = new TransformGroup();
                // An item keeps a scaling of 0 until it is scaled, and one of 1 isn't saved, so it
                // loads back as 0: both show the item at its own size.
                double scaling = item.Scaling.Equals(0d) ? 1d : item.Scaling;
                transform.Children.Add(new ScaleTransform(scaling, scaling));
                transform.Children.Add(new RotateTransform(item.Rotation));
                element.RenderTransform = transform;
                SetLeft(element, item.Position.X);
                SetTop(element, item.Position.Y);
                Children.Add(element);
            }
        }
    }
}

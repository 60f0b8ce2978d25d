/*
 * Shows a knitting element's name, its size text and its thumbnail image scaled to whole stitch
 * tiles. Setting KeData is the only change that redraws by itself. Changing Size, the caps, the
 * tile limits, the flags or ElementName shows only after a following UpdateDisplay call.
 */
using System;
using System.Windows;
using Lanvemex.Components.Data.PatternData.KnittingElement;

namespace Lanvemex.Components.UI.UserControls
{
    /// <summary>
    /// Shows a knitting element (the knitting element bar's tooltip): its name, its size in
    /// needles and rows, and its thumbnail drawn at one tile a stitch, the tile as large as fits
    /// Size and the display caps, kept between TileMin and TileMax.
    /// </summary>
    public partial class KnittingElementDisplayerControl : UserControlBase, IKnittingElementDisplayerControl
    {
        private IRegionizedKnittingElementData keData;

        public KnittingElementDisplayerControl()
        {
            this.InitializeComponent();
        }

        public IRegionizedKnittingElementData KeData
        {
            get => this.keData;
            set
            {
                this.keData = value;
                this.UpdateDisplay();
            }
        }

        public Size Size { get; set; }

        /// <summary>
        /// Zero when there is no element, which UpdateDisplay uses to skip resizing.
        /// </summary>
        public int Rows => this.keData?.StateData.NrOfRows ?? 0;

        public int Columns => this.keData?.StateData.NrOfNeedles ?? 0;

        public bool ShowRowNumber { get; set; } = true;

        public bool ShowColumnNumber { get; set; } = true;

        public int TileMax { get; set; } = 20;

        public int TileMin { get; set; } = 1;

        public string ElementName { get; set; }

        public int MaxDisplayHeight { get; set; } = int.MaxValue;

        public int MaxDisplayWidth { get; set; } = int.MaxValue;

        public DisplayType DisplayMode { get; set; }

        public void UpdateDisplay()
        {
            this.nameText.Text = this.ElementName ?? this.keData?.MetaData.Name;
            // string.Join treats a null part as empty, and Trim removes the leftover separator.
            // Both shown gives "40 x 10"; only columns gives "40 x " trimmed to "40"; only rows
            // gives " x 10" trimmed to "10"; neither gives an empty text.
            this.sizeText.Text = string.Join(" x ",
                this.ShowColumnNumber ? this.Columns.ToString() : null,
                this.ShowRowNumber ? this.Rows.ToString() : null).Trim(' ', 'x');
            this.elementImage.Source = this.keData?.MetaData.ThumbnailImage;

            if (this.Columns > 0 && this.Rows > 0)
            {
                // A zero or negative Size dimension sets no limit from Size, leaving only the
                // display cap.
                double width = Math.Min(this.Size.Width > 0 ? this.Size.Width : double.MaxValue, this.MaxDisplayWidth);
                double height = Math.Min(this.Size.Height > 0 ? this.Size.Height : double.MaxValue, this.MaxDisplayHeight);
                // Example: Size 200 by 100 with 40 columns and 10 rows gives min(5, 10) = 5, which
                // is within 1..20, so the image is 200 by 50. TileMin wins over the caps: 400
                // columns in a width of 200 gives 0.5, raised to 1, so the image is 400 wide.
                double tile = Math.Max(this.TileMin, Math.Min(this.TileMax, Math.Min(width / this.Columns, height / this.Rows)));
                this.elementImage.Width = tile * this.Columns;
                this.elementImage.Height = tile * this.Rows;
            }
        }
    }
}

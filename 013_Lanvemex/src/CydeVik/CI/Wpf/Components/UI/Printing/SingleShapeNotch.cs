using System.Windows;
using Lanvemex.Components.Data.PatternData.PrintData;
using Lanvemex.Components.UI.Printing2.SpecificationSheetViewModel;
using Lanvemex.Components.ViewModelFactory;

namespace CydeVik.CI.Wpf.Components.UI.Printing
{
    /// <summary>
    /// A single shape as a print page lays it out: the element that shows it, its fabric piece and
    /// the piece's drawing, its layout position, its current size (at first the piece's unscaled
    /// geometry) and its natural size (the piece true to scale). Its parts (ShapePart) are the
    /// texts and drawings of the shape's print item.
    /// </summary>
    internal sealed class SingleShapeNotch
    {
        public enum ShapePart
        {
            BaseContour,
            Start,
            Vector,
            Marks,
            KnittingRanges,
            Caption
        }

        public SingleShapeNotch(ItemInteraction interaction, PrintItemFabricPieceViewModel piece)
        {
            Interaction = interaction;
            Piece = piece;
            SingleShape = piece.FabricPieceItem;
            NaturalSize = piece.ActualSize;
            Size = piece.GeometrySize;
        }

        public ItemInteraction Interaction { get; }

        public ITableItemFabricPieceViewModel SingleShape { get; }

        public PrintItemFabricPieceViewModel Piece { get; }

        /// <summary>
        /// The position on the page that the layout works with (kept as set).
        /// </summary>
        public Point Position { get; set; }

        public Size Size { get; private set; }

        public Size NaturalSize { get; }

        /// <summary>
        /// Gives the shape and its element the size: the piece is drawn fitted to it, with the
        /// outline's stroke for that width.
        /// </summary>
        public void SetSize(Size size)
        {
            Size = size;
            Interaction.Width = size.Width;
            Interaction.Height = size.Height;
            Piece.CH(size);
            Piece.ScaleToFactor(size.Width);
        }

        public void Resize(Size size)
        {
            SetSize(size);
        }

        /// <summary>
        /// Resizes to the width, keeping the shape's proportions.
        /// </summary>
        public void ResizeToWidth(double width)
        {
            var height = Size.Width > 0.0 ? Size.Height * width / Size.Width : Size.Height;
            SetSize(new Size(width, height));
        }

        /// <summary>
        /// Shows the stored state of the shape's print item: its place, size and visibility.
        /// </summary>
        public void SetState(IPrintItemSingleShape state)
        {
            Interaction.X = state.Position.X;
            Interaction.Y = state.Position.Y;
            if (state.Width > 0.0 && state.Height > 0.0)
            {
                SetSize(new Size(state.Width, state.Height));
            }
            Interaction.Visibility = state.IsHidden ? Visibility.Collapsed : Visibility.Visible;
        }
    }
}

using System.Collections.Generic;
using Lanvemex.Components.Data.PatternData.Shape;
using PrintableMeasurementItem = PrintingTool.Printing.PrintingManager.PrintableMeasurementItem;

namespace Lanvemex.Components.UI.Printing2
{
    /// <summary>
    /// A tour based shape as its printed facet card shows it (FacetsForTourBasedShapesCardViewModel):
    /// its name and input unit, its facets (the printable measurements), the widths of the card's
    /// five columns and whether the dimension corrections print. Nothing implements it.
    /// </summary>
    internal interface ITourBasedShapeConstructionViewModel
    {
        string Name { get; }

        ShapeInputUnit InputUnit { get; }

        IEnumerable<PrintableMeasurementItem> Facets { get; }

        double ColumnOneWidth { get; }

        double ColumnTwoWidth { get; }

        double ColumnThreeWidth { get; }

        double ColumnFourWidth { get; }

        double ColumnFiveWidth { get; }

        bool EnableDimensionCorrectionForDesignPrinting { get; }
    }
}

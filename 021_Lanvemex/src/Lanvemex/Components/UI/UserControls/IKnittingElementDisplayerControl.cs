/*
 * Declares a control that displays regionized knitting element data. Callers set the data, the
 * size, the tile minimum and maximum, the maximum display height and width, the row and column
 * numbering flags, the element name and the display mode. Rows and Columns are read-only, and
 * UpdateDisplay is the explicit update call.
 */
namespace Lanvemex.Components.UI.UserControls
{
    using Lanvemex.Components.Data.PatternData.KnittingElement;
    using Lanvemex.Components.Infrastructure;
    using System;
    using System.Windows;

    [System.Runtime.InteropServices.Guid("0B956253-0079-4F7F-B57B-27FD8B0DB1A9")]
    public interface IKnittingElementDisplayerControl : ICleanup
    {
        IRegionizedKnittingElementData KeData { get; set; }

        Size Size { get; set; }

        int Rows { get; }

        int Columns { get; }

        bool ShowRowNumber { get; set; }

        bool ShowColumnNumber { get; set; }

        int TileMax { get; set; }

        int TileMin { get; set; }

        string ElementName { get; set; }

        int MaxDisplayHeight { get; set; }

        int MaxDisplayWidth { get; set; }

        /// <summary>
        /// Chooses between DisplayType.Preview and DisplayType.Tooltip.
        /// </summary>
        DisplayType DisplayMode { get; set; }

        void UpdateDisplay();
    }
}

/*
 * Builds the column layout of a printed card that lists a tour-based shape's facets. The wrapped
 * shape supplies the rows, the column widths, the input unit and the flag for the correction
 * columns, and the base class supplies most header texts. The view calls Create once it has set
 * this object as its data context. Create appends three columns, or five when dimension correction
 * is enabled, each bound by property path to a facet's fields.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Lanvemex.Components.ViewModelFactory;
using Lanvemex.Components.Infrastructure;
using ActiproSoftware.Windows;
using PrintableMeasurementItem = PrintingTool.Printing.PrintingManager.PrintableMeasurementItem;

namespace Lanvemex.Components.UI.Printing2
{

    /// <summary>
    /// A shape card view-model for the facets of a tour based shape.
    /// </summary>
    internal sealed class FacetsForTourBasedShapesCardViewModel : PrintableShapeCardViewModel
    {
        #region Fields

        /// <summary>
        /// The wrapped shape, which every property and the column setup read from, so it must be
        /// non-null.
        /// </summary>
        private readonly ITourBasedShapeConstructionViewModel shape;

        #endregion

        #region Constructor

        public FacetsForTourBasedShapesCardViewModel(ITourBasedShapeConstructionViewModel shape)
        {
            this.shape = shape;
        }

        #endregion

        #region Properties

        [System.ComponentModel.Bindable( true )]
        public IEnumerable<Object> TableItems
        {
            get { return this.shape.Facets; }
        }

        [System.ComponentModel.Bindable( true )]
        public String Caption
        {
            // Joins the translated title and the shape's name with one space, so a title "T" and a
            // name "Back" give "T Back".
            get { return string.Join(" ", Melnoro.Localization.Application.TranslationsPrinting.FacetsForShape, this.shape.Name); }
        }

        #endregion

        #region Methods

        public void Create( PrintableTable printableTable )
        {
            var table = printableTable.TableRows;
            // Needs at least one facet, since First throws on an empty sequence; the facet is used
            // only in the Property.NameOf expressions below.
            var dummy = this.shape.Facets.First();
            // Each entry appended to TableRows defines one column: its header, width, alignment
            // and the facet property its cells bind to. This first column has an empty header.
            table.Add( new PrintableTableRow { TableCellValue = String.Empty, TableCellWidth = this.shape.ColumnOneWidth, TableCellHorizontalAlignment = System.Windows.HorizontalAlignment.Left, BindingPath = Property.NameOf( () => dummy.DisplayIndex ) } );
            table.Add( new PrintableTableRow { TableCellValue = this.DescriptionColumnWithUnitHeader, TableCellWidth = this.shape.ColumnTwoWidth, TableCellHorizontalAlignment = System.Windows.HorizontalAlignment.Center, BindingPath = Property.NameOf( () => dummy.Description ) } );
            table.Add( new PrintableTableRow { TableCellValue = this.UnitNameOfShape, TableCellWidth = this.shape.ColumnThreeWidth, TableCellHorizontalAlignment = System.Windows.HorizontalAlignment.Right, BindingPath = Property.NameOf( () => dummy.Value ) } );

            // Without the flag the card stops at three columns; with it, a correction column and a
            // column headed with the print unit from UnitName follow.
            if ( true == this.shape.EnableDimensionCorrectionForDesignPrinting )
            {
                table.Add( new PrintableTableRow { TableCellValue = this.CorrectionHeader, TableCellWidth = this.shape.ColumnFourWidth, TableCellHorizontalAlignment = System.Windows.HorizontalAlignment.Center, BindingPath = Property.NameOf( () => dummy.CorrectionInCm ) } );
                table.Add( new PrintableTableRow { TableCellValue = this.UnitName, TableCellWidth = this.shape.ColumnFiveWidth, TableCellHorizontalAlignment = System.Windows.HorizontalAlignment.Center, BindingPath = Property.NameOf( () => dummy.CorrectionInUnit ) } );
            }
        }

        /// <summary>
        /// Gets the unit which is used for the view but not the one of the shape.
        /// </summary>
        /// <value>The unit the print is printed in.</value>
        private String UnitName
        {
            get
            {
                // Only the metric input unit (cm) gives the millimetre shortcut. Every other input
                // unit falls through to the inch shortcut.
                if ( Lanvemex.Components.Data.PatternData.Shape.ShapeInputUnit.cm == this.shape.InputUnit )
                {
                    return Melnoro.Localization.Application.TranslationsPrinting.UnitShortcutMillimeter;
                }
                else
                {
                    return Melnoro.Localization.Application.TranslationsPrinting.UnitShortcutInch;
                }
            }
        }

        #endregion
    }

}

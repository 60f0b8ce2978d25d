/*
 * Defines the columns of a printed card that lists a shape's knitting ranges. Two fixed columns
 * come first, an index and a description, followed by one column for each entry of the shape's
 * AdditionalColumns, in that list's order. Each column is bound by property path to a field of the
 * knitting-range table items and is sized by widths the shape supplies. The view calls Create
 * after it has set this object as its data context, while TableItems and Caption feed the card's
 * bindings.
 */
using System;
using System.Collections.Generic;
using Lanvemex.Components.Data;
using Lanvemex.Components.Infrastructure;
using Lanvemex.Components.ViewModelFactory;
using System.Windows;
using System.Windows.Media;

namespace Lanvemex.Components.UI.Printing2
{
    /// <summary>
    /// A shape card view model for the <see cref="KnittingRangesCardView"/>.
    /// </summary>
    internal sealed class KnittingRangesCardViewModel : PrintableShapeCardViewModel
    {
        #region Fields

        /// <summary>
        /// Source of the rows, the column widths and the list of extra columns; it is set once in
        /// the constructor and read on every call.
        /// </summary>
        private readonly ShapeItemKnittingRangesViewModel shape;

        #endregion

        #region Constructor

        /// <summary>
        /// Stores the shape only; no columns exist until Create is called.
        /// </summary>
        public KnittingRangesCardViewModel(ShapeItemKnittingRangesViewModel shape)
        {
            this.shape = shape;
        }

        #endregion

        #region Properties

        /// <summary>
        /// These are the rows the card prints, and the binding paths set in Create refer to
        /// properties of these items.
        /// </summary>
        [System.ComponentModel.Bindable(true)]
        public IEnumerable<KnittingRangeTableItem> TableItems
        {
            get { return shape.TableItems; }
        }
        
        [System.ComponentModel.Bindable(true)]
        public String Caption
        {
            // Calls the name extension as a static method and joins its result to the translated
            // page title with one space, so title "T" and name "Front" give "T Front".
            get { return string.Join(" ", Melnoro.Localization.Application.TranslationsPrinting.PORange_PageTitle, Lanvemex.Components.Infrastructure.Extensions.ShapeItemKnittingRangesViewModelExtensions.GetName(this.shape)); }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Only appends to the table, so any entries already in TableRows stay ahead of the columns
        /// added here.
        /// </summary>
        internal void Create(PrintableTable printableTable)
        {
            var table = printableTable.TableRows;
            // Indexing the first item means the shape needs at least one table item; the item
            // serves only in the Property.NameOf expressions that set each column's binding path.
            var dummy = shape.TableItems[0];

            // Each entry appended to TableRows defines one column; this one has an empty header
            // over the display index.
            table.Add(new PrintableTableRow
            {
                TableCellValue = string.Empty,
                TableCellWidth = this.shape.ColumnOneWidth,
                TableCellHorizontalAlignment = HorizontalAlignment.Left,
                BindingPath = Property.NameOf(() => dummy.DisplayIndex)
            });
            table.Add(new PrintableTableRow
            {
                TableCellValue = this.DescriptionColumnWithUnitHeader,
                TableCellWidth = this.shape.ColumnTwoWidth,
                TableCellHorizontalAlignment = HorizontalAlignment.Center,
                BindingPath = Property.NameOf(() => dummy.Item.Description)
            });

            // Columns are added in list order, so reordering AdditionalColumns reorders the
            // printed columns, and a kind listed twice adds two columns.
            foreach (var additionalColumn in this.shape.AdditionalColumns)
            {
                // Each case sets a header, either a vector image from the image library or a text
                // from the base class, and takes its width from AdditionalColumnWidth for that
                // kind.
                switch (additionalColumn)
                {
                    case ShapeItemKnittingRangesViewModel.AdditionalColumnKind.YarnColor:
                        table.Add(new PrintableTableRow
                        {
                            TableCellValue = Lanvemex.ImageLibrary.LoadVectorGraphic("YarnColorHeaderImage", false),
                            TableCellWidth = this.shape.AdditionalColumnWidth(additionalColumn),
                            TableCellHorizontalAlignment = HorizontalAlignment.Center,
                            BindingPath = Property.NameOf(() => dummy.YarnColor)
                        });
                        break;

                    case ShapeItemKnittingRangesViewModel.AdditionalColumnKind.FillElement:
                        table.Add(new PrintableTableRow
                        {
                            TableCellValue = this.FillElementColumnHeaderWithUnitInCm,
                            TableCellWidth = this.shape.AdditionalColumnWidth(additionalColumn),
                            TableCellHorizontalAlignment = HorizontalAlignment.Center,
                            BindingPath = Property.NameOf(() => dummy.KeName)
                        });
                        break;

                    case ShapeItemKnittingRangesViewModel.AdditionalColumnKind.RoundedOnTours:
                        table.Add(new PrintableTableRow
                        {
                            TableCellValue = Lanvemex.ImageLibrary.LoadVectorGraphic("RoundedOnToursHeaderImage", false),
                            TableCellWidth = this.shape.AdditionalColumnWidth(additionalColumn),
                            TableCellHorizontalAlignment = HorizontalAlignment.Center,
                            BindingPath = Property.NameOf(() => dummy.RoundedOnTours)
                        });
                        break;

                    case ShapeItemKnittingRangesViewModel.AdditionalColumnKind.Factor:
                        // Factor takes its header text from the base class; like every case here,
                        // its width is looked up per kind, so the shape decides how wide each
                        // extra column prints.
                        table.Add(new PrintableTableRow
                        {
                            TableCellValue = this.ExcelFactorHeader,
                            TableCellWidth = this.shape.AdditionalColumnWidth(additionalColumn),
                            TableCellHorizontalAlignment = HorizontalAlignment.Center,
                            BindingPath = Property.NameOf(() => dummy.Factor)
                        });
                        break;

                    case ShapeItemKnittingRangesViewModel.AdditionalColumnKind.Stitches:
                        // Stitches and Cm share the same header image and differ in
                        // TableCellValueUnit and in the field they bind. Stitches shows the
                        // shape's unit in parentheses, so a unit name "in" gives "(in)", while Cm
                        // always shows "(cm)".
                        table.Add(new PrintableTableRow
                        {
                            TableCellValue = Lanvemex.ImageLibrary.LoadVectorGraphic("HeightHeaderImage", false),
                            TableCellValueUnit = string.Format("({0})", this.UnitNameOfShape),
                            TableCellWidth = this.shape.AdditionalColumnWidth(additionalColumn),
                            TableCellHorizontalAlignment = HorizontalAlignment.Center,
                            BindingPath = Property.NameOf(() => dummy.HeightInStitches)
                        });
                        break;

                    case ShapeItemKnittingRangesViewModel.AdditionalColumnKind.Cm:
                        // The unit text is fixed here, whatever unit the shape uses.
                        table.Add(new PrintableTableRow
                        {
                            TableCellValue = Lanvemex.ImageLibrary.LoadVectorGraphic("HeightHeaderImage", false),
                            TableCellValueUnit = "(cm)",
                            TableCellWidth = this.shape.AdditionalColumnWidth(additionalColumn),
                            TableCellHorizontalAlignment = HorizontalAlignment.Center,
                            BindingPath = Property.NameOf(() => dummy.LinearHeight)
                        });
                        break;

                    case ShapeItemKnittingRangesViewModel.AdditionalColumnKind.Measure:
                        table.Add(new PrintableTableRow
                        {
                            TableCellValue = Lanvemex.ImageLibrary.LoadVectorGraphic("MeasureHeaderImage", false),
                            TableCellWidth = this.shape.AdditionalColumnWidth(additionalColumn),
                            TableCellHorizontalAlignment = HorizontalAlignment.Center,
                            BindingPath = Property.NameOf(() => dummy.Measurement)
                        });
                        break;

                    case ShapeItemKnittingRangesViewModel.AdditionalColumnKind.KnittingRangeEnd:
                        // Like FillElement and Factor, this column takes its header text from the
                        // base class instead of an image.
                        table.Add(new PrintableTableRow
                        {
                            TableCellValue = this.KnittingRangeEndColumnHeader,
                            TableCellWidth = this.shape.AdditionalColumnWidth(additionalColumn),
                            TableCellHorizontalAlignment = HorizontalAlignment.Center,
                            BindingPath = Property.NameOf(() => dummy.KnittingRangeEnd)
                        });
                        break;

                    case ShapeItemKnittingRangesViewModel.AdditionalColumnKind.Density:
                        table.Add(new PrintableTableRow
                        {
                            TableCellValue = Lanvemex.ImageLibrary.LoadVectorGraphic("DensityHeaderImage", false),
                            TableCellWidth = this.shape.AdditionalColumnWidth(additionalColumn),
                            TableCellHorizontalAlignment = HorizontalAlignment.Center,
                            BindingPath = Property.NameOf(() => dummy.StitchDensity)
                        });
                        break;

                    case ShapeItemKnittingRangesViewModel.AdditionalColumnKind.SLFront:
                        table.Add(new PrintableTableRow
                        {
                            TableCellValue = Lanvemex.ImageLibrary.LoadVectorGraphic("StitchLengthFrontHeaderImage", false),
                            TableCellWidth = this.shape.AdditionalColumnWidth(additionalColumn),
                            TableCellHorizontalAlignment = HorizontalAlignment.Center,
                            BindingPath = Property.NameOf(() => dummy.StitchLengthFront)
                        });
                        break;

                    case ShapeItemKnittingRangesViewModel.AdditionalColumnKind.SLRear:
                        // SLRear mirrors SLFront, with its own image and the rear stitch length;
                        // both appear only when listed in AdditionalColumns.
                        table.Add(new PrintableTableRow
                        {
                            TableCellValue = Lanvemex.ImageLibrary.LoadVectorGraphic("StitchLengthRearHeaderImage", false),
                            TableCellWidth = this.shape.AdditionalColumnWidth(additionalColumn),
                            TableCellHorizontalAlignment = HorizontalAlignment.Center,
                            BindingPath = Property.NameOf(() => dummy.StitchLengthRear)
                        });
                        break;
                    // Any other kind adds no column and is skipped without notice.
                    default:
                        break;
                }
            }
        }

        #endregion
    }

}

/*
 * A view model for a print page that can also show outline data. It exposes ribbon commands for
 * inserting text, placeholders, images, tables and arrows and for deleting elements, and it builds
 * the column layout of a measurement table and a stitch density table. ZA(measurementPanel,
 * stitchDensityPanel) fills the panels from ShapeData and the table flags, pushes ShapeData into
 * ff and fg, and hands OrderingModel and a width count to the edit panel hb. IsModified and HH
 * both act on the same three members, fg, hb and ff. Several static properties hold state that
 * every instance shares.
 */
using System;
using System.Collections.Generic;
using Lanvemex.Components.Data;
using Lanvemex.Components.Infrastructure;
using Lanvemex.Components.UI;
using Lanvemex.Components.ViewModelFactory;
using System.Windows;
using System.Linq;
using System.Windows.Media;
using System.Windows.Documents;
using System.Resources;
using System.ComponentModel;
using System.Windows.Controls;
using System.Windows.Threading;
using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.UI.Printing2;
using Colors = System.Windows.Media.Colors;
using Image = System.Windows.Controls.Image;
using Point = System.Windows.Point;

namespace Lanvemex.Components.UI.Printing2
{
    internal class OutlinesAwarePrintPageViewModel : OutlinesPrintPageViewModel
    {
        /// <summary>
        /// Static, so one value is shared by all instances; the two placeholder commands can
        /// execute only while it is non-null.
        /// </summary>
        public static PrintPlaceholder PlaceHolderForInsert { get; set; }

        /// <summary>
        /// Rows for the stitch density table, rebuilt on each ZA call and exposed as-is through
        /// StitchDensityTableItems.
        /// </summary>
        protected readonly List<StitchDensityPrintItem> gz = new List<StitchDensityPrintItem>();
        protected readonly GridLengthConverter ha = new GridLengthConverter();
        protected JnEditPanel hb;
        protected Brush hc;
        /// <summary>
        /// Width count built up in ZA and passed to hb.SetFormWidth: 1 for the base, then 2 with
        /// the measurement table, then plus 2 with the stitch density table.
        /// </summary>
        protected int hd;
        /// <summary>
        /// Command caches, each created on first access by its property getter and reused
        /// afterwards.
        /// </summary>
        protected ActionRibbonCommand he;
        protected ActionRibbonCommand hf;
        protected ActionRibbonCommand hg;
        protected ActionRibbonCommand CH;
        protected ActionRibbonCommand PH;
        protected ActionRibbonCommand AH;
        protected ActionRibbonCommand VH;
        protected ActionRibbonCommand DH;

        /// <summary>
        /// Static members, so they are shared across every instance of this view model rather than
        /// held per page.
        /// </summary>
        public static JnEditPanel ActiveOutLinesOrderingPanel { get; set; }
        public static Point ActiveRightMousePosition { get; set; }
        public static OutlinesTransformInteraction ActiveTransformInteraction { get; set; }
        public static ArrowData ActiveArrow { get; set; }

        /// <summary>
        /// Prefixes the key with a fixed string, then converts it through
        /// XElementUtilities.GuidFromKey; when that yields null, the ?? operator returns the fixed
        /// all-nines Guid instead.
        /// </summary>
        public static Guid ZA(Key16 key16)
        {
            return XElementUtilities.GuidFromKey(new Key16("EDIT_OUTLINES_PRINT_PAGE_EDITOR_MODEL:" + key16.Key))
                   ?? Guid.Parse("99999999-9999-9999-9999-999999999999");
        }

        /// <summary>
        /// True if any of fg, hb or ff reports a change; these are the same three members that HH
        /// calls MixBack on.
        /// </summary>
        public virtual bool IsModified
        {
            get { return fg.IsModified || hb.IsModified || ff.IsModified; }
        }

        /// <summary>
        /// Fills the two ordering panels with column definitions, then initializes ff and fg from
        /// ShapeData and configures hb. ShapeData and its BitmapData.BitmapInfo are dereferenced,
        /// so they must be set before the call. Items are appended, not replaced, so each call adds
        /// to whatever the panels already hold.
        /// </summary>
        public void ZA(OrderingPanelModel measurementPanel, OrderingPanelModel stitchDensityPanel)
        {
            // Reset on every call so the width does not build up across repeated calls.
            hd = 1;
            if (IsPrintMeasurementWithMeasurementTable)
            {
                // FirstOrDefault throws if PrintableTableItemsMeasurement is null, so that
                // sequence must be set whenever this flag is on.
                PrintableMeasurementItem vmItemMeasurement = PrintableTableItemsMeasurement.FirstOrDefault();

                // First measurement column: an untitled, centered column bound by name to
                // DisplayIndex.
                measurementPanel.PanelItems.Add(new OrderingPanelModel.PanelItem
                                       {
                                           Header = string.Empty,
                                           VerticalAlignment =
                                               new Key16(
                                                   (ushort) System.Windows.VerticalAlignment.Stretch),
                                           HorizontalAlignment = System.Windows.HorizontalAlignment.Center,
                                           DataContext = Property.NameOf(() => vmItemMeasurement.DisplayIndex)
                                       });

                measurementPanel.PanelItems.Add(new OrderingPanelModel.PanelItem
                                       {
                                           Header = LocalizedStrings.CodedString4919,
                                           VerticalAlignment =
                                               new Key16(
                                                   (ushort) System.Windows.VerticalAlignment.Stretch),
                                           HorizontalAlignment = System.Windows.HorizontalAlignment.Center,
                                           DataContext = Property.NameOf(
                                               () => vmItemMeasurement.MeasurementItem.Description)
                                       });

                // The length column binds to LengthInCm or LengthInInch depending on the unit, and
                // UnitName uses the same test, so the header always names the unit being shown.
                if (ShapeData.BitmapData.BitmapInfo.ShapePixelsPerInchUnit == ShapeInputUnit.cm)
                {
                    measurementPanel.PanelItems.Add(new OrderingPanelModel.PanelItem
                                           {
                                               Header = UnitName,
                                               HeaderColor = HeaderColor,
                                               VerticalAlignment = new Key16(
                                                   (ushort) System.Windows.VerticalAlignment.Stretch),
                                               HorizontalAlignment = System.Windows.HorizontalAlignment.Center,
                                               DataContext = Property.NameOf(
                                                   () => vmItemMeasurement.MeasurementItem
                                                                          .CurrentSizeSpecificMeasurementOrFormula
                                                                          .LengthInCm),
                                               DisplayFormat = new DisplayFormat(PrintFormats.Length)
                                           });
                }
                else
                {
                    measurementPanel.PanelItems.Add(new OrderingPanelModel.PanelItem
                                           {
                                               Header = UnitName,
                                               HeaderColor = HeaderColor,
                                               VerticalAlignment = new Key16(
                                                   (ushort) System.Windows.VerticalAlignment.Stretch),
                                               HorizontalAlignment = System.Windows.HorizontalAlignment.Center,
                                               DataContext = Property.NameOf(
                                                   () => vmItemMeasurement.MeasurementItem
                                                                          .CurrentSizeSpecificMeasurementOrFormula
                                                                          .LengthInInch),
                                               DisplayFormat = new DisplayFormat(PrintFormats.Length)
                                           });
                }
                // Both width steps set or add an absolute amount, so with both tables the result
                // is 4, with only the measurement table 2, with only stitch density 3, and with
                // neither 1.
                hd = 2;
            }

            if (IsPrintMeasurementWithStitchDensityTable)
            {
                // Cleared first so repeated calls do not pile up duplicate rows.
                gz.Clear();

                foreach (ITableItemStitchDensityViewModel density in ShapeData.BitmapData.KnittingData
                                                                                .StitchDensities)
                {
                    // Only densities flagged as stiffness test results become rows; all others are
                    // skipped.
                    if (density.IsStiffnessTestResult)
                    {
                        var mainItem = new StitchDensityPrintItem
                                      {
                                          Index = density.Key.Key.ToString(),
                                          Description = density.Description,
                                          Needles = density.Needles,
                                          Rows = density.Rows
                                      };
                        gz.Add(mainItem);
                        // A second row is added when either the other needle value or the other
                        // row value is present. For example, a density whose key is 3 and which
                        // has OtherNeedles set gives two rows, indexed "3" and "3" plus
                        // OthersIndexSuffix.
                        if (density.OtherNeedles != null || density.OtherRows != null)
                        {
                            var otherItem = new StitchDensityPrintItem
                                          {
                                              Index = density.Key.Key + PrintFormats.OthersIndexSuffix,
                                              Description = ResourceString.CodedString9210.ToString(),
                                              Needles = density.OtherNeedles,
                                              Rows = density.OtherRows
                                          };
                            gz.Add(otherItem);
                        }
                    }
                }

                // The four stitch density columns are bound by property name on gz[0]: index
                // centered, description left-aligned, needles and rows right-aligned with the
                // stitch count format.
                stitchDensityPanel.PanelItems.Add(new OrderingPanelModel.PanelItem
                                       {
                                           Header = LocalizedStrings.CodedString5855,
                                           VerticalAlignment =
                                               new Key16(
                                                   (ushort) System.Windows.VerticalAlignment.Stretch),
                                           HorizontalAlignment = System.Windows.HorizontalAlignment.Center,
                                           DataContext = Property.NameOf(() => gz[0].Index)
                                       });

                stitchDensityPanel.PanelItems.Add(new OrderingPanelModel.PanelItem
                                       {
                                           Header = LocalizedStrings.CodedString4919,
                                           VerticalAlignment =
                                               new Key16(
                                                   (ushort) System.Windows.VerticalAlignment.Stretch),
                                           HorizontalAlignment = System.Windows.HorizontalAlignment.Left,
                                           DataContext = Property.NameOf(() => gz[0].Description)
                                       });

                stitchDensityPanel.PanelItems.Add(new OrderingPanelModel.PanelItem
                                       {
                                           Header = LocalizedStrings.CodedString2059,
                                           VerticalAlignment =
                                               new Key16(
                                                   (ushort) System.Windows.VerticalAlignment.Stretch),
                                           HorizontalAlignment = System.Windows.HorizontalAlignment.Right,
                                           DataContext = Property.NameOf(() => gz[0].Needles),
                                           DisplayFormat = new DisplayFormat(PrintFormats.StitchCount)
                                       });

                stitchDensityPanel.PanelItems.Add(new OrderingPanelModel.PanelItem
                                       {
                                           Header = LocalizedStrings.CodedString2106,
                                           VerticalAlignment =
                                               new Key16(
                                                   (ushort) System.Windows.VerticalAlignment.Stretch),
                                           HorizontalAlignment = System.Windows.HorizontalAlignment.Right,
                                           DataContext = Property.NameOf(() => gz[0].Rows),
                                           DisplayFormat = new DisplayFormat(PrintFormats.StitchCount)
                                       });

                // Uses += so it adds to the value already set by the measurement branch.
                hd += 2;
            }

            // ShapeData is assigned to ff and fg before their InitializeFrom calls, and the panels
            // above are filled before this step.
            ff.ShapeData = ShapeData;
            fg.ShapeData = ShapeData;

            ff.InitializeFrom();
            fg.InitializeFrom();

            // OrderingModel is assigned to hb before SetFormWidth receives the count built above.
            hb.OrderingModel = OrderingModel;
            hb.SetFormWidth(hd);
        }

        /// <summary>
        /// Calls MixBack on fg, hb and ff in that order, covering the same members checked by
        /// IsModified.
        /// </summary>
        internal virtual void HH()
        {
            fg.MixBack();
            hb.MixBack();
            ff.MixBack();
        }

        protected IShapeSizeItemViewModel ShapeSize { get; set; }

        /// <summary>
        /// Each command getter creates its ActionRibbonCommand on first access, passes it a string
        /// through ZA, stores it in its field, and returns the same instance from then on.
        /// </summary>
        public ActionRibbonCommand InsertTextCommand
        {
            get
            {
                if (he == null)
                {
                    // Always executable; passes a fixed resource text to PAZ.WH.
                    he = new ActionRibbonCommand(() => PAZ.WH(ResourceString.CodedString2826.ToString())
                                                 , o => true
                                                 , true);

                    he.ZA("Imaging.PrintPage.InsertText");
                }

                return he;
            }
        }

        public ActionRibbonCommand InsertPlaceholderCommand
        {
            get
            {
                if (hf == null)
                {
                    // The execute action checks PlaceHolderForInsert for null again, because the
                    // static value can change after can-execute was evaluated.
                    hf = new ActionRibbonCommand(() =>
                                                 {
                                                     if (PlaceHolderForInsert != null)
                                                         PAZ.WH(PlaceHolderForInsert.Placeholder);
                                                 },
                                                 o => PlaceHolderForInsert != null,
                                                 true);

                    // Shares the same ZA string as InsertTextCommand.
                    hf.ZA("Imaging.PrintPage.InsertText");
                }

                return hf;
            }
        }

        public ActionRibbonCommand InsertPlaceholderWithTitleCommand
        {
            get
            {
                if (hg == null)
                {
                    // Same as InsertPlaceholderCommand, except that it passes PlaceholderWithTitle
                    // instead of Placeholder.
                    hg = new ActionRibbonCommand(() =>
                                                 {
                                                     if (PlaceHolderForInsert != null)
                                                         PAZ.WH(PlaceHolderForInsert.PlaceholderWithTitle);
                                                 }
                                                 , o => PlaceHolderForInsert != null
                                                 , true);

                    hg.ZA("Imaging.PrintPage.InsertTextForPlaceholder");
                }

                return hg;
            }
        }

        public ActionRibbonCommand InsertLeftImageCommand
        {
            get
            {
                if (CH == null)
                {
                    OutlinesAwarePrintPageViewModel d = this;
                    // Can execute only while CanInsertImage holds, that is, while no element
                    // carrying the special image key exists yet.
                    var e = new ActionRibbonCommand(() => { PAZ.WH(new Key16(57)); }, CanInsertLeftImage, true);
                    e.ZA("Imaging.PrintPage.InsertLeftImage");
                    d.CH = e;
                }

                return CH;
            }
        }

        public bool IsLeftImageVisible
        {
            get
            {
                IShapeDataViewModel shapeData = ShapeData;
                // Visible only when an original bitmap is loaded and no element with the special
                // image key has been inserted. The null-conditional chain gives false when
                // ShapeData or BitmapData is null.
                return shapeData?.BitmapData?.OriginalBitmap != null && CanInsertImage();
            }
        }

        public ActionRibbonCommand InsertRightImageCommand
        {
            get
            {
                if (PH == null)
                {
                    OutlinesAwarePrintPageViewModel d = this;
                    var e = new ActionRibbonCommand(() => { PAZ.WH(new Key16(59)); }, CanInsertRightImage, true);
                    e.ZA("Imaging.PrintPage.InsertRightImage");
                    d.PH = e;
                }

                return PH;
            }
        }

        public bool IsRightImageVisible
        {
            get
            {
                IShapeDataViewModel shapeData = ShapeData;
                // Same condition as IsLeftImageVisible, so both image options appear and disappear
                // together.
                return shapeData?.BitmapData?.OriginalBitmap != null && CanInsertImage();
            }
        }

        /// <summary>
        /// Searches PAZ.Elements for an ImageData whose Key equals SpecialKeyForStandardShapePic
        /// and returns true when none is found. If PAZ or Elements is null, the null-conditional
        /// chain yields null, so the method also returns true.
        /// </summary>
        private bool CanInsertImage()
        {
            return PAZ
                       ?.Elements?.FirstOrDefault(q =>
                                                      q is ImageData imageData &&
                                                      imageData.Key.Equals(ImageData.SpecialKeyForStandardShapePic)) ==
                   null;
        }

        public ActionRibbonCommand InsertTableCommand
        {
            get
            {
                if (AH == null)
                {
                    OutlinesAwarePrintPageViewModel d = this;
                    // Always executable; calls PAZ.AH with no arguments.
                    var znn = new ActionRibbonCommand(() => PAZ.AH(), o => true, true);
                    znn.ZA("Imaging.PrintPage.InsertTable");
                    d.AH = znn;
                }

                return AH;
            }
        }

        public ActionRibbonCommand InsertArrowCommand
        {
            get
            {
                if (VH == null)
                {
                    OutlinesAwarePrintPageViewModel d = this;
                    // Always executable; calls the parameterless PAZ.WH overload.
                    var znn = new ActionRibbonCommand(() => PAZ.WH(), o => true, true);
                    znn.ZA("Imaging.PrintPage.InsertArrow");
                    d.VH = znn;
                }

                return VH;
            }
        }

        public ActionRibbonCommand DeleteCommand
        {
            get
            {
                if (DH == null)
                {
                    OutlinesAwarePrintPageViewModel d = this;
                    // Can-execute is always true, but the action does nothing while
                    // PAZ.EditElement is null; otherwise it passes the element being edited to
                    // PAZ.WH.
                    var znn = new ActionRibbonCommand(() =>
                                                      {
                                                          if (PAZ.EditElement != null)
                                                              PAZ.WH(PAZ.EditElement);
                                                      }, o => true, true);
                    znn.ZA("Imaging.PrintPage.Delete");
                    d.DH = znn;
                }

                return DH;
            }
        }

        public JnEditPanel PanelContent => hb;

        /// <summary>
        /// The only property here that raises a change notification. The auto-properties below, and
        /// the visibilities derived from them, do not notify bindings when they change.
        /// </summary>
        public Brush ViewBrush
        {
            get => hc;
            set
            {
                hc = value;
                this.OnPropertyChanged();
            }
        }

        public bool IsPrintEditMode { get; set; }

        public bool IsPrintMeasurementWithMeasurementTable { get; set; }

        public bool IsPrintMeasurementWithStitchDensityTable { get; set; }

        public bool IsPrintMeasurementKnitSpecifications { get; set; }

        public IEnumerable<PrintableMeasurementItem> PrintableTableItemsMeasurement { get; set; }

        /// <summary>
        /// A deferred Where query, so it is evaluated again on each enumeration and reflects the
        /// current PrintableTableItemsMeasurement. It keeps only items whose
        /// MeasurementDimensionsType is null.
        /// </summary>
        public IEnumerable<PrintableMeasurementItem> PrintableTableItemsMeasurementWithoutDimensings
        {
            get { return PrintableTableItemsMeasurement.Where(d => d.MeasurementDimensionsType == null); }
        }

        public IEnumerable<StitchDensityPrintItem> StitchDensityTableItems => gz;

        /// <summary>
        /// Uses Hidden rather than Collapsed, so in WPF the table area keeps its layout space even
        /// when neither table is selected.
        /// </summary>
        public Visibility AnyTableVisibility =>
            IsPrintMeasurementWithMeasurementTable || IsPrintMeasurementWithStitchDensityTable
                ? Visibility.Visible
                : Visibility.Hidden;

        /// <summary>
        /// The small table is shown exactly when the full measurement table is not selected, and
        /// hidden when it is.
        /// </summary>
        public Visibility SmallMeasureTableVisibility =>
            IsPrintMeasurementWithMeasurementTable ? Visibility.Hidden : Visibility.Visible;


        /// <summary>
        /// Same rule as the small measurement table, driven by the stitch density flag.
        /// </summary>
        public Visibility SmallStitchDensityTableVisibility =>
            IsPrintMeasurementWithStitchDensityTable ? Visibility.Hidden : Visibility.Visible;

        protected Size PageSize { get; set; }

        /// <summary>
        /// Picks a resource string with the same centimetre test used in ZA, so it matches the
        /// length column that is bound there.
        /// </summary>
        private string UnitName
        {
            get
            {
                if (ShapeData.BitmapData.BitmapInfo.ShapePixelsPerInchUnit == ShapeInputUnit.cm)
                {
                    return ResourceString.CodedString4988.ToString();
                }
                else
                {
                    return ResourceString.CodedString5009.ToString();
                }
            }
        }

        /// <summary>
        /// Ignores the command parameter; both image commands share the single CanInsertImage rule.
        /// </summary>
        private bool CanInsertLeftImage(object o)
        {
            return CanInsertImage();
        }

        private bool CanInsertRightImage(object o)
        {
            return CanInsertImage();
        }
    }
}

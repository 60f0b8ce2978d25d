/*
 * Builds the three print areas (header, marker body and footer) for one shape-size layout and
 * copies edits from that layout back into the shape data's default layout. The constructor sizes
 * each area from the drawing size and the layout's header and footer heights, then wraps the
 * matching item collection of the layout in a PrintControlViewModel. The header and footer heights
 * are read from and written to the layout itself, so changes persist there. The copy command takes
 * the current designer window's items, writes them into the default layout that shares the
 * layout's PaperId, and pushes that default layout to every shape-size layout with the same
 * PaperId. A PrintingUpdateMessage is then published.
 */
using Lanvemex.Components.Data.PatternData.PrintData;
using Lanvemex.Components.Infrastructure;
using Lanvemex.Components.UI.UserControls;
using Lanvemex.Components.ViewModelFactory;
using Lanvemex.Infrastructure;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;


namespace Lanvemex.Components.UI
{
    /// <summary>
    /// Each instance is bound to a single IShapeSizeLayout given at construction and hands itself
    /// to all three area view models as their PrintController.
    /// </summary>
    internal sealed class PrintController : PrintControllerBase
    {
        /// <summary>
        /// Supplies the item collections of the three areas, stores the header and footer heights,
        /// and its PaperId picks the default layout that the copy command writes into.
        /// </summary>
        private readonly IShapeSizeLayout _shapeSizeLayout;
        /// <summary>
        /// Backing field for the lazily created copy command, so the same command instance is
        /// returned on every read.
        /// </summary>
        private ActionRibbonCommand _copyToDefaultLayoutCommand;
        private bool m_isPrintTrueScaling;

        // ReSharper disable once UnusedMember.Global
        public PrintController(
            Size drawingSize,
            IShapeDataViewModel shapeDataViewModel,
            IShapeSizeItemViewModel shapeSizeItemViewModel,
            IEnumerable<ITableItemFabricPieceViewModel> tableItemFabricPieceViewModels,
            IShapeSizeLayout shapeSizeLayout,
            bool isPrintTrueScaling)
        {
            ShapeDataViewModel = shapeDataViewModel;
            ShapeSizeItemViewModel = shapeSizeItemViewModel;
            DrawingSize = drawingSize;
            _shapeSizeLayout = shapeSizeLayout;
            // The flag is stored on this controller and is also handed to PrintScaling.
            IsPrintTrueScaling = isPrintTrueScaling;
            PrintScaling.IsPrintTrueScaling = isPrintTrueScaling;

            // The header spans the full drawing width and takes the layout's current HeaderHeight.
            var headerSize = new Size(
                width: drawingSize.Width,
                height: HeaderHeight);

            HeaderPrintControlViewModel = new PrintControlViewModel(
                printItems: shapeSizeLayout.PrintItemsHeader,
                sizeRatio: printRatio,
                printmode: PrintMode.Header)
            {
                PrintItemsDesignerSize = headerSize,
                ShapeDataViewModel = shapeDataViewModel,
                PrintController = this,
                Resource = "PrintHeader"
            };

            // The marker gets the height left after header, footer and a further 0.5; for a
            // drawing height of 29.7 with header 3 and footer 2 this gives 29.7 - 3 - 2 - 0.5 =
            // 24.2.
            var markerSize = new Size(
                width: drawingSize.Width,
                height: DrawingSize.Height - HeaderHeight - FooterHeight - 0.5);

            // The marker area uses the layout's body items, the header its header items and the
            // footer its footer items. The copy and update steps below keep the same pairing.
            MarkerPrintControlViewModel = new PrintControlViewModel(
                printItems: shapeSizeLayout.PrintItems,
                sizeRatio: printRatio,
                printmode: PrintMode.Body)
            {
                PrintItemsDesignerSize = markerSize,
                ShapeDataViewModel = shapeDataViewModel,
                PrintController = this,
                Resource = "PrintMarker"
            };


            // The footer spans the full drawing width and takes the layout's current FooterHeight.
            var footerSize = new Size(
                width: drawingSize.Width,
                height: FooterHeight);

            FootLinePrintControlViewModel = new PrintControlViewModel(
                printItems: shapeSizeLayout.PrintItemsFooter,
                sizeRatio: printRatio,
                printmode: PrintMode.Footer)
            {
                PrintItemsDesignerSize = footerSize,
                ShapeDataViewModel = shapeDataViewModel,
                PrintController = this,
                Resource = "PrintFooter"
            };

            /* Fill Collection with Available Fabric Piece Codes for Fabric Window in Justification */

            MarkerPrintControlViewModel.AddFabricPieceCodes(tableItemFabricPieceViewModels);

            // All three areas share one shape size item view model, the one passed to the
            // constructor.
            HeaderPrintControlViewModel.ShapeSizeItemViewModel = shapeSizeItemViewModel;
            MarkerPrintControlViewModel.ShapeSizeItemViewModel = shapeSizeItemViewModel;
            FootLinePrintControlViewModel.ShapeSizeItemViewModel = shapeSizeItemViewModel;

        }

        public ActionRibbonCommand RestoreLayout => _restoreLayoutActionRibbonCommand();

        /// <summary>
        /// Built on first access; its can-execute predicate always returns true.
        /// </summary>
        public ActionRibbonCommand CopyToDefaultLayoutCommand =>
            _copyToDefaultLayoutCommand ??= new ActionRibbonCommand(copyLayoutToDefaultLayout, _ => true, true)
            {
                LabelTranslationKey = "CopyToDefaultLayout"
            };

        public double HeaderHeight
        {
            get => _shapeSizeLayout.HeaderHeight;

            set
            {
                // The incoming value goes through MathHelper together with the minimum header
                // height, and that result is compared and stored. When it equals the stored
                // height, nothing is written and no change notification is raised.
                double newSetting = MathHelper.GetValueInCurrentMinMaxDefaultValueRange(valueSetInCentimeter: ReadOnlyVbwPrintHeaderDefaultMetrics.MinimumHeaderHeightInCentimeter, size: value);
                if (_shapeSizeLayout.HeaderHeight.Equals(obj: newSetting)) return;
                _shapeSizeLayout.HeaderHeight = newSetting;
                Notify(propertyName: nameof(HeaderHeight));
            }
        }

        public double FooterHeight
        {
            get => _shapeSizeLayout.FooterHeight;

            set
            {
                // Same pattern as HeaderHeight, writing the result to the layout's FooterHeight.
                double newSetting = MathHelper.GetValueInCurrentMinMaxDefaultValueRange(valueSetInCentimeter: ReadOnlyCfwPrintHeaderDefaultMetrics.MinimumHeaderHeightInCentimeter, size: value);
                if (_shapeSizeLayout.FooterHeight.Equals(obj: newSetting)) return;
                _shapeSizeLayout.FooterHeight = newSetting;
                Notify(propertyName: nameof(FooterHeight));
            }
        }

        public bool IsPrintTrueScaling
        {
            get { return m_isPrintTrueScaling; }
            set { m_isPrintTrueScaling = value; }
        }

        #region Private

        /// <summary>
        /// Finds the default layout that shares this layout's PaperId, then copies this designer
        /// window's header, body and footer items into it. After that it updates every shape-size
        /// layout that uses that paper and publishes a message. Nothing changes if no default
        /// layout matches or no designer window is current.
        /// </summary>
        private void copyLayoutToDefaultLayout()
        {
            // FirstOrDefault picks only the first default layout with a matching PaperId, so when
            // several match, only that first one is edited.
            var printLayout = ShapeDataViewModel.ShapeData.PrintLayouts.FirstOrDefault(predicate: printItemViewModelIsEditable);

            if (printLayout == null)
            {
                return;
            }

            List<IPrintItemBase> tempHeaderPrintItems;
            List<IPrintItemBase> tempFooterPrintItems;
            List<IPrintItemBase> tempMarkerPrintItems;

            // Only items whose WindowId equals the current window's id are copied.
            // DesignerWindowViewModel is checked first and takes precedence when both window kinds
            // have a current instance.
            if (DesignerWindowViewModel.Current != null)
            {
                tempMarkerPrintItems = _shapeSizeLayout.PrintItems.Items.Where(predicate: x => x.WindowId == DesignerWindowViewModel.Current.WindowId).ToList();
                tempFooterPrintItems = _shapeSizeLayout.PrintItemsFooter.Items.Where(predicate: x => x.WindowId == DesignerWindowViewModel.Current.WindowId).ToList();
                tempHeaderPrintItems = _shapeSizeLayout.PrintItemsHeader.Items.Where(predicate: x => x.WindowId == DesignerWindowViewModel.Current.WindowId).ToList();
            }
            else if (UpDesignerWindowViewModel.Current != null)
            {
                tempMarkerPrintItems = _shapeSizeLayout.PrintItems.Items.Where(predicate: x => x.WindowId == UpDesignerWindowViewModel.Current.WindowId).ToList();
                tempFooterPrintItems = _shapeSizeLayout.PrintItemsFooter.Items.Where(predicate: x => x.WindowId == UpDesignerWindowViewModel.Current.WindowId).ToList();
                tempHeaderPrintItems = _shapeSizeLayout.PrintItemsHeader.Items.Where(predicate: x => x.WindowId == UpDesignerWindowViewModel.Current.WindowId).ToList();
            }
            else
            {
                return;
            }

            // Each area is copied into the matching area of the default layout: body to
            // PrintItems, footer to PrintItemsFooter and header to PrintItemsHeader.
            copy(printItemsWhichAreToEdit: tempMarkerPrintItems, printItems: printLayout.PrintItems, output: printLayout.PrintItems);
            copy(printItemsWhichAreToEdit: tempFooterPrintItems, printItems: printLayout.PrintItemsFooter, output: printLayout.PrintItemsFooter);
            copy(printItemsWhichAreToEdit: tempHeaderPrintItems, printItems: printLayout.PrintItemsHeader, output: printLayout.PrintItemsHeader);

            // Walks every shape size and each of its layouts; any layout on the same paper is
            // updated from the edited default layout.
            foreach (var shapeSize in ShapeDataViewModel.Items)
            {
                foreach (var shapeSizeLayout in shapeSize.PrintLayouts)
                {
                    if (shapeSizeLayout.PaperId == printLayout.PaperId)
                    {
                        // Update everywhere where the edited print layout is used
                        shapeSizeLayout.Update(defaultLayout: printLayout);
                    }
                }
            }

            // Published once, after the default layout and all layouts that use it have been
            // updated.
            EventAggregator.Publish(message: new PrintingUpdateMessage(), propertyName: "PrintControl_Out_copyLayoutToDefaultLayout");
        }

        /// <summary>
        /// For each selected item, its GetWritable result is passed to output.Set. The passes run
        /// by type in this order: text, table, arrow, image. Items that implement none of these
        /// four interfaces are not copied.
        /// </summary>
        private static void copy(List<IPrintItemBase> printItemsWhichAreToEdit, IPrintItems printItems, IPrintItems output)
        {
            foreach (var printItemText in printItemsWhichAreToEdit.OfType<IPrintItemText>())
            {
                var tempTextItemToEdit = printItems.Items.FirstOrDefault(item => item.Id == printItemText.Id);
                output.Set(printItemText.GetWritable());
            }

            foreach (var printItemTable in printItemsWhichAreToEdit.OfType<IPrintItemTable>())
            {
                var tempTextItemToEdit = printItems.Items.FirstOrDefault(item => item.Id == printItemTable.Id);
                output.Set(printItemTable.GetWritable());
            }

            foreach (var printItemArrow in printItemsWhichAreToEdit.OfType<IPrintItemArrow>())
            {
                var tempTextItemToEdit = printItems.Items.FirstOrDefault(item => item.Id == printItemArrow.Id);
                output.Set(printItemArrow.GetWritable());
            }

            foreach (var printItemImage in printItemsWhichAreToEdit.OfType<IPrintItemImage>())
            {
                var tempImageItemToEdit = printItems.Items.FirstOrDefault(item => item.Id == printItemImage.Id);
                output.Set(printItemImage.GetWritable());
            }
        }

        /// <summary>
        /// Predicate for choosing the default layout; it matches by PaperId against the layout this
        /// controller edits.
        /// </summary>
        private bool printItemViewModelIsEditable(IDefaultLayout printLayout)
        {
            //Nur wenn der geänderte Print Layout zum aktivem Print Layout gehört, dann wird alles aktualisiert.
            return printLayout.PaperId == _shapeSizeLayout.PaperId;
        }
        #endregion Private
    }
}

/*
 * Runs the print dialog in one of three modes, print preview, default layout editing or customer
 * layout editing, around one PrintingManager that holds the print queue, the print ticket and the
 * print flags. Initialize finds the active shape, sets up the printer and paper, starts a printer
 * status poll, loads what the chosen mode needs and then builds the preview. Paper and orientation
 * together give the layout file name. Changing either one asks about unsaved changes, may copy
 * customized items to the new paper, reloads the layout and rebuilds the preview. Choices are kept
 * in two places: the shape's default layout object and interProcessData. Commands print, save,
 * export, import or mail the layout or preview.
 */
using Microsoft.WindowsAPICodePack.Dialogs;
using Lanvemex.Components.Business;
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData.PrintData;
using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.Infrastructure;
using Lanvemex.Components.UI.Dialogs;
using Lanvemex.Components.UI.Helpers;
using Lanvemex.Components.UI.UserControls;
using Lanvemex.Components.ViewModelFactory;
using static Lanvemex.ImageLibrary.Resources;
using Lanvemex.Components.UI.Printing;
using PrintingTool.Printing;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Drawing.Printing;
using System.IO;
using System.IO.Packaging;
using System.Linq;
using System.Printing;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Threading;
using System.Windows.Xps.Packaging;
using System.Windows.Xps.Serialization;

namespace Lanvemex.Components.UI.Printing2
{
    internal sealed partial class PrintPropertiesControlViewModel : ViewModelBase, IPrintPropertiesControlViewModel, IEventAggregatorConsumer<PrintingUpdateMessage>, IDisposable
    {
        /// <summary>
        /// Each command field starts null, and its property creates it on the first read. The view
        /// therefore binds to one instance for the life of the view model. Each command wraps a
        /// private method and, where one is given, a can-execute predicate.
        /// </summary>
        private ActionCommand printCommand;
        private ActionCommand exportCommand;
        private ActionCommand importCommand;
        private ActionCommand openPrintDefaultLayoutDialogCommand;
        private ActionCommand sendToMailCommand;
        private ActionCommand saveToXpsCommand;
        private ActionCommand saveCommand;
        /// <summary>
        /// Rows of the fabric piece drop-down. LoadFabricPieces clears and refills this collection
        /// on each call and never replaces it, so the bound view follows the changes through
        /// collection notifications.
        /// </summary>
        private readonly ObservableCollection<FabricPieceItem> fabricPieceItems = new ObservableCollection<FabricPieceItem>();
        private FabricPieceItem selectedFabricPieceItem;
        /// <summary>
        /// The pieces the print job uses. LoadFabricPieces and SelectFabricPieces assign it, and
        /// LoadFabricPieces passes it to printSettings.PrintingFabricPieces. It stays null until
        /// one of them runs; SelectFabricPieces fills it with every piece in that case.
        /// </summary>
        private List<ITableItemFabricPieceViewModel> selectedFabricPieces;
        /// <summary>
        /// The last set the user picked in the piece picker, kept apart from selectedFabricPieces
        /// so the picker reopens with that set. It is seeded from the current selection the first
        /// time the picker opens.
        /// </summary>
        private List<ITableItemFabricPieceViewModel> userdefinedFabricPieces;
        private readonly ObservableCollection<GraphicItem> graphicItems = new ObservableCollection<GraphicItem>();
        private GraphicItem selectedGraphicItem;
        private readonly ObservableCollection<TableKindItem> tableKindItems = new ObservableCollection<TableKindItem>();
        private TableKindItem selectedTableKindItem;
        /// <summary>
        /// Printer rows cached by the Printers getter. An empty list means the rows have not been
        /// built yet, so the getter scans the installed printers again.
        /// </summary>
        private readonly List<PopupConfigRowContainerItem> printers = new List<PopupConfigRowContainerItem>();
        /// <summary>
        /// Token source for the status poll that Initialize starts. Cleanup cancels it, which ends
        /// the PollPrinterStatus loop.
        /// </summary>
        private readonly CancellationTokenSource cancellationTokenSource = new CancellationTokenSource();
        /// <summary>
        /// Printer settings from System.Drawing, used here only for the printer name and its
        /// validity check. The queue and ticket that really print are in printSettings. The
        /// SelectedPrinter setter replaces this object when the printer changes.
        /// </summary>
        private PrinterSettings printerSettings = new PrinterSettings();
        /// <summary>
        /// Last queue status seen, so CheckPrinterStatus rewrites the status text only when the
        /// status really changes.
        /// </summary>
        private PrintQueueStatus printQueueStatus;
        /// <summary>
        /// Index into paperSizes. InitializePrinter writes this field directly so that no prompt,
        /// item transfer or reload runs. The SelectedPaperIndex setter is the path for user
        /// changes.
        /// </summary>
        private int selectedPaperIndex;
        private IList<ImageTextComboBoxItem> paperSizes;
        private readonly PrintMode printMode;
        /// <summary>
        /// Store for the printer-side choices: paper, orientation, table kind and the six table
        /// flags. Graphic and fabric piece choices are kept in defaultLayout instead.
        /// </summary>
        private IInterProcessData interProcessData;
        private IShapeDataViewModel shapeData;
        private PrintingManager printSettings;
        private IDocumentPaginatorSource previewDocument;
        /// <summary>
        /// Set only in CustomerLayout mode, by LoadLayout. ResetCustomerLayout, SaveLayout,
        /// ExportLayout and ImportLayout act on it.
        /// </summary>
        private ICustomerLayout customerLayout;
        /// <summary>
        /// The shape's layout for the current paper, set by LoadLayout in PrintPreview and
        /// DefaultLayout modes. It holds the stored fabric piece, graphic and measurement choices
        /// that LoadFabricPieces and LoadGraphicItems read back.
        /// </summary>
        private IDefaultLayout defaultLayout;
        private bool canPrintingEditMode = false;
        private Window parent;

        /// <summary>
        /// The mode d stays fixed for the life of the object. It decides which loads Initialize
        /// runs and which ribbon command is published. The constructor only prepares state:
        /// Initialize must run before members that read printSettings or shapeData are used.
        /// </summary>
        internal PrintPropertiesControlViewModel(PrintMode d, Window e)
        {
            interProcessData = Lanvemex.DependencyInjectionFactory.GetInstance<IInterProcessData>();
            // The page range starts at page 1 only.
            printerSettings.FromPage = 1;
            printerSettings.ToPage = 1;
            printMode = d;
            Parent = e;
            // Subscribes to PrintingUpdateMessage. Handle answers each one by rebuilding the
            // preview.
            EventAggregator.Subscribe(this);
            // Only one of the three branches runs. Each publishes its own restore command into its
            // own static PrintingCommands slot, and the other slots keep what they held.
            if (printMode == PrintMode.CustomerLayout)
            {
                ActionRibbonCommand actionRibbonCommand = new ActionRibbonCommand(new Action(this.ResetCustomerLayout), new Predicate<object>(this.CanResetCustomerLayout), false);
                actionRibbonCommand.TranslatedText = Strings.Text_Send.ToString();
                PrintingCommands.RestoreCustomerLayout = actionRibbonCommand;
                return;
            }
            if (printMode == PrintMode.PrintPreview)
            {
                ActionRibbonCommand actionRibbonCommand2 = new ActionRibbonCommand(new Action(this.ResetToDefaultLayout), new Predicate<object>(this.CanResetToDefaultLayout), false);
                actionRibbonCommand2.TranslatedText = Strings.Text_Localize.ToString();
                PrintingCommands.RestoreDefaultLayout = actionRibbonCommand2;
                return;
            }
            if (printMode == PrintMode.DefaultLayout)
            {
                // In DefaultLayout mode the command is enabled while HasChangedLayouts finds a
                // shape size layout that differs from the shape's default layout.
                ActionRibbonCommand actionRibbonCommand3 = new ActionRibbonCommand(new Action(this.ApplyDefaultLayout), new Predicate<object>(this.HasChangedLayouts), false);
                actionRibbonCommand3.TranslatedText = Strings.Text_Localize.ToString();
                PrintingCommands.RestoreMeasurementPrintLayout = actionRibbonCommand3;
            }
        }

        public ActionCommand SaveCommand
        {
            get
            {
                if (this.saveCommand == null)
                {
                    // Save is enabled through CanSave, that is while the auto-fit state has
                    // changed or an import is pending.
                    return this.saveCommand = new ActionCommand(new Action(this.SaveLayout), new Predicate<object>(this.CanSave), true);
                }
                return this.saveCommand;
            }
        }

        public ActionCommand ExportCommand
        {
            get
            {
                if (this.exportCommand == null)
                {
                    // No can-execute predicate is given, so export always looks enabled.
                    // ExportLayout itself does nothing outside CustomerLayout mode.
                    this.exportCommand = new ActionCommand(new Action(this.ExportLayout), null, false);
                }
                return this.exportCommand;
            }
        }

        public ActionCommand ImportCommand
        {
            get
            {
                if (this.importCommand == null)
                {
                    // Import has no predicate and is offered in every mode.
                    this.importCommand = new ActionCommand(new Action(this.ImportLayout), null, false);
                }
                return this.importCommand;
            }
        }

        public ActionCommand PrintCommand
        {
            get
            {
                if (this.printCommand == null)
                {
                    // Print, mail and XPS save all use CanPrint, so all three are disabled in edit
                    // mode and while the preview has no pages.
                    this.printCommand = new ActionCommand(new Action(this.Print), new Predicate<object>(this.CanPrint), true);
                }
                return this.printCommand;
            }
        }

        public ActionCommand OpenPrintDefaultLayoutDialog
        {
            get
            {
                if (this.openPrintDefaultLayoutDialogCommand == null)
                {
                    this.openPrintDefaultLayoutDialogCommand = new ActionCommand(new Action(this.OpenDefaultLayoutDialog), null, false);
                }
                return this.openPrintDefaultLayoutDialogCommand;
            }
        }

        public ActionCommand SendToMailCommand
        {
            get
            {
                if (this.sendToMailCommand == null)
                {
                    this.sendToMailCommand = new ActionCommand(new Action(this.SendToMail), new Predicate<object>(this.CanPrint), true);
                }
                return this.sendToMailCommand;
            }
        }

        public ActionCommand SaveToXpsCommand
        {
            get
            {
                if (this.saveToXpsCommand == null)
                {
                    this.saveToXpsCommand = new ActionCommand(new Action(this.SaveToXps), new Predicate<object>(this.CanPrint), true);
                }
                return this.saveToXpsCommand;
            }
        }

        /// <summary>
        /// Shows the modal default layout dialog, then rereads the current layout and the fabric
        /// piece and graphic choices so they match what the dialog left. Each of the shape's
        /// default layouts is then pushed, through Update, into every shape size layout with the
        /// same PaperId. The preview is rebuilt last.
        /// </summary>
        private void OpenDefaultLayoutDialog()
        {
            IPrintDefaultLayoutDialog printDefaultLayoutDialog = Lanvemex.DependencyInjectionFactory.GetInstance<IPrintDefaultLayoutDialog>();
            printDefaultLayoutDialog.Owner = Application.Current.MainWindow;
            printDefaultLayoutDialog.ShowDialog();
            this.LoadLayout();
            this.LoadFabricPieces();
            this.LoadGraphicItems();
            foreach (IDefaultLayout current in this.shapeData.ShapeData.PrintLayouts)
            {
                foreach (IShapeSizeItemViewModel shapeSize in this.shapeData.Items)
                {
                    foreach (IShapeSizeLayout current2 in shapeSize.PrintLayouts)
                    {
                        if (current2.PaperId == current.PaperId)
                        {
                            current2.Update(current);
                        }
                    }
                }
            }
            this.RefreshPreview();
        }

        /// <summary>
        /// Reset is offered only while a customer layout is loaded and the default layout directory
        /// holds a file named after its PaperId.
        /// </summary>
        private bool CanResetCustomerLayout(object d)
        {
            if (this.customerLayout == null)
            {
                return false;
            }
            return File.Exists(PrintLayoutPaths.DefaultLayoutDirectory + this.customerLayout.PaperId);
        }

        /// <summary>
        /// Overwrites the customer file with the default file of the same name and reloads from
        /// disk. A pending import file still wins in LoadLayout, because LoadLayout tries it first.
        /// </summary>
        private void ResetCustomerLayout()
        {
            if (this.customerLayout == null)
            {
                return;
            }
            string fileName = PrintLayoutPaths.CustomerLayoutDirectory + this.customerLayout.PaperId;
            File.Copy(PrintLayoutPaths.DefaultLayoutDirectory + this.customerLayout.PaperId, fileName, true);
            this.LoadLayout();
            this.RefreshPreview();
        }

        private bool CanResetToDefaultLayout(object d)
        {
            return true;
        }

        /// <summary>
        /// Resets the shape's print layout for the current paper but keeps the user's per-layout
        /// choices. The three measurement flags and the stored fabric piece, graphic and user piece
        /// selections are read first. The layout is then reset and reloaded, and the saved values
        /// are written onto the reloaded layout.
        /// </summary>
        private void ResetToDefaultLayout()
        {
            if (this.shapeData == null)
            {
                return;
            }
            string paperName = this.defaultLayout.PaperId;
            bool popConfigMeasurements = this.defaultLayout.IsMeasurementWithMeasurementTable;
            bool popConfigGrid = this.defaultLayout.IsMeasurementWithStitchDensityTable;
            bool popConfigTableCornerCoordinates = this.defaultLayout.IsMeasurementKnitSpecifications;
            string fabricPieceIds = this.defaultLayout.LastSelectedFabricPiece;
            string popConfigGraphicNames = this.defaultLayout.LastSelectedGraphic;
            string popConfigFabricPieceKeys = this.defaultLayout.LastSelectedUserFabricPieces;
            this.shapeData.ShapeData.ResetPrintLayout(paperName);
            // LoadLayout runs before the values are written back, so they land on whatever layout
            // object LoadLayout now finds or creates for this paper.
            this.LoadLayout();
            this.defaultLayout.IsMeasurementWithMeasurementTable = popConfigMeasurements;
            this.defaultLayout.IsMeasurementWithStitchDensityTable = popConfigGrid;
            this.defaultLayout.IsMeasurementKnitSpecifications = popConfigTableCornerCoordinates;
            this.defaultLayout.LastSelectedFabricPiece = fabricPieceIds;
            this.defaultLayout.LastSelectedGraphic = popConfigGraphicNames;
            this.defaultLayout.LastSelectedUserFabricPieces = popConfigFabricPieceKeys;
            this.RefreshPreview();
        }

        /// <summary>
        /// Pairs each default layout with every shape size layout that has the same PaperId. It
        /// returns true at the first pair where any header, body or footer item is customized, or
        /// where the header or footer height differs by more than 1.0. For example, heights 40 and
        /// 41.5 count as changed, but 40 and 40.8 do not. With no pairs at all it returns false.
        /// </summary>
        private bool HasChangedLayouts(object d)
        {
            foreach (IDefaultLayout current in this.shapeData.ShapeData.PrintLayouts)
            {
                foreach (IShapeSizeItemViewModel shapeSize in this.shapeData.Items)
                {
                    foreach (IShapeSizeLayout current2 in shapeSize.PrintLayouts)
                    {
                        if (current2.PaperId == current.PaperId)
                        {
                            bool hasBorderItems = current2.PrintItemsHeader.Items.Any((IPrintItemBase item) => item.IsCustomized);
                            bool hasCropMarkItems = current2.PrintItems.Items.Any((IPrintItemBase item) => item.IsCustomized);
                            bool hasClippingMaskItems = current2.PrintItemsFooter.Items.Any((IPrintItemBase item) => item.IsCustomized);
                            bool widthChanged = Math.Abs(current2.HeaderHeight - current.HeaderHeight) > 1.0;
                            bool heightChanged = Math.Abs(current2.FooterHeight - current.FooterHeight) > 1.0;
                            if (hasBorderItems | hasCropMarkItems | hasClippingMaskItems | widthChanged | heightChanged)
                            {
                                return true;
                            }
                        }
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Removes, from every shape size, each of its own layouts whose PaperId equals the current
        /// layout file name, then rebuilds the preview.
        /// </summary>
        private void ApplyDefaultLayout()
        {
            string paperId = this.CurrentCustomerLayoutFileName;
            foreach (IShapeSizeItemViewModel shapeSize in this.shapeData.Items)
            {
                // ToArray copies the matches first, so RemovePrintLayout can change
                // shapeSize.PrintLayouts without breaking the loop.
                IShapeSizeLayout[] layouts = shapeSize.PrintLayouts.Where((IShapeSizeLayout layout) => layout.PaperId == paperId).ToArray();
                for (int i = 0; i < layouts.Length; i++)
                {
                    IShapeSizeLayout layout = layouts[i];
                    bool removed = shapeSize.ShapeSize.RemovePrintLayout(layout);
                }
            }
            this.RefreshPreview();
        }

        public IEnumerable<FabricPieceItem> FabricPieces
        {
            get
            {
                return this.fabricPieceItems;
            }
        }

        public FabricPieceItem SelectedFabricPieceItem
        {
            get
            {
                return this.selectedFabricPieceItem;
            }
            // The choice is applied when the list closes (ComboBoxFabricPiecesDropDownClosed).
            set
            {
                this.selectedFabricPieceItem = value;
            }
        }

        /// <summary>
        /// Builds the fabric piece dropdown and resolves the saved selection into
        /// selectedFabricPieces, which becomes printSettings.PrintingFabricPieces.
        /// </summary>
        private void LoadFabricPieces()
        {
            // Rows are rebuilt from scratch on every call. The selection fields are then
            // reassigned from the layout's stored choice.
            this.fabricPieceItems.Clear();
            List<ITableItemFabricPieceViewModel> list = this.shapeData.GradingDataViewModel.TableFabricPieceViewModel.Items.ToList<ITableItemFabricPieceViewModel>();
            // With no pieces the row list stays empty, and selectedFabricPieces keeps its previous
            // value, possibly null, when it is passed to printSettings below.
            if (list.Count > 0)
            {
                if (list.Count > 1)
                {
                    // During true scaling the All and Userdefined rows are left out, so only
                    // single pieces can be picked. CanPrintingTrueScaling needs exactly one
                    // selected piece.
                    if (!this.IsPrintingTrueScaling)
                    {
                        this.fabricPieceItems.Add(new FabricPieceItem(FabricPieceItem.ItemKind.All, null));
                    }
                    foreach (ITableItemFabricPieceViewModel iTableItemFabricPieceViewModel in list)
                    {
                        this.fabricPieceItems.Add(new FabricPieceItem(FabricPieceItem.ItemKind.FabricPiece, iTableItemFabricPieceViewModel));
                    }
                    if (!this.IsPrintingTrueScaling)
                    {
                        this.fabricPieceItems.Add(new FabricPieceItem(FabricPieceItem.ItemKind.Userdefined, null));
                    }
                    // The stored text is either a kind name or a piece description, both written
                    // by ComboBoxFabricPiecesDropDownClosed. Enum.TryParse also accepts digit
                    // strings, so a stored "2" reads as Userdefined.
                    string lastSelectedFabricPiece = this.defaultLayout.LastSelectedFabricPiece;
                    FabricPieceItem.ItemKind kind;
                    if (Enum.TryParse(lastSelectedFabricPiece, out kind))
                    {
                        // A stored kind of FabricPiece matches neither case, so both selections
                        // keep their previous values.
                        switch (kind)
                        {
                            case FabricPieceItem.ItemKind.All:
                                this.selectedFabricPieceItem = this.fabricPieceItems[0];
                                this.selectedFabricPieces = new List<ITableItemFabricPieceViewModel>();
                                this.selectedFabricPieces.AddRange(this.shapeData.GradingDataViewModel.TableFabricPieceViewModel.Items);
                                break;
                            case FabricPieceItem.ItemKind.Userdefined:
                                this.selectedFabricPieceItem = this.fabricPieceItems.Last<FabricPieceItem>();
                                this.selectedFabricPieces = new List<ITableItemFabricPieceViewModel>();
                                // Keys are separated by ';', as SelectFabricPieces writes them.
                                // Blanks from a trailing or doubled ';' are skipped, and keys no
                                // longer in the piece table are dropped.
                                string[] array = this.defaultLayout.LastSelectedUserFabricPieces.Split(new char[]
                                {
                                    ';'
                                });
                                for (int i = 0; i < array.Length; i++)
                                {
                                    string key16Str = array[i];
                                    if (!string.IsNullOrWhiteSpace(key16Str))
                                    {
                                        Key16 fabricPieceKey = new Key16(key16Str);
                                        ITableItemFabricPieceViewModel fabricPiece = this.shapeData.GradingDataViewModel.TableFabricPieceViewModel.Items.FirstOrDefault((ITableItemFabricPieceViewModel item) => item.Key.Key == fabricPieceKey.Key);
                                        if (fabricPiece != null)
                                        {
                                            this.selectedFabricPieces.Add(fabricPiece);
                                        }
                                    }
                                }
                                // If none of the stored keys is still in the table, the choice
                                // falls back to the first row and every piece.
                                if (!this.selectedFabricPieces.Any<ITableItemFabricPieceViewModel>())
                                {
                                    this.selectedFabricPieceItem = this.fabricPieceItems.First<FabricPieceItem>();
                                    this.selectedFabricPieces = new List<ITableItemFabricPieceViewModel>();
                                    this.selectedFabricPieces.AddRange(this.shapeData.GradingDataViewModel.TableFabricPieceViewModel.Items);
                                }
                                break;
                        }
                    }
                    else
                    {
                        // Any other text is matched against row names, which for piece rows are
                        // the piece descriptions. An unknown name falls back to row 0 with every
                        // piece selected.
                        this.selectedFabricPieceItem = this.fabricPieceItems.FirstOrDefault((FabricPieceItem item) => item.Name == lastSelectedFabricPiece);
                        if (this.selectedFabricPieceItem == null)
                        {
                            this.selectedFabricPieceItem = this.fabricPieceItems[0];
                            this.selectedFabricPieces = new List<ITableItemFabricPieceViewModel>();
                            this.selectedFabricPieces.AddRange(this.shapeData.GradingDataViewModel.TableFabricPieceViewModel.Items);
                        }
                        else
                        {
                            this.selectedFabricPieces = new List<ITableItemFabricPieceViewModel>();
                            this.selectedFabricPieces.Add(this.selectedFabricPieceItem.FabricPiece);
                        }
                    }
                }
                else
                {
                    // A single piece gets one row and is always selected, whatever was stored. No
                    // All or Userdefined row is offered.
                    this.fabricPieceItems.Add(new FabricPieceItem(FabricPieceItem.ItemKind.FabricPiece, list[0]));
                    this.selectedFabricPieceItem = this.fabricPieceItems[0];
                    this.selectedFabricPieces = new List<ITableItemFabricPieceViewModel>();
                    this.selectedFabricPieces.Add(this.fabricPieceItems[0].FabricPiece);
                }
            }
            this.printSettings.PrintingFabricPieces = this.selectedFabricPieces;

            // The field was set directly above, so the view is told of the new selection here
            // rather than through the setter.
            base.OnPropertyChanged(() => this.SelectedFabricPieceItem);
        }

        /// <summary>
        /// Opens the modal piece picker, prefilled with the user-defined set. On OK, both the
        /// active selection and the user-defined set become the picked pieces, and their keys are
        /// stored in the layout joined by ';'; two pieces give two keys with one ';' between them.
        /// On cancel nothing changes. The caller ignores the result, and LoadFabricPieces then
        /// rebuilds the selection from the stored keys.
        /// </summary>
        private bool SelectFabricPieces()
        {
            FabricPieceSelectionDialog window = new FabricPieceSelectionDialog { DataContext = new FabricPieceSelectionViewModel() };
            window.InitViewModel();
            FabricPieceSelectionViewModel viewModel = (FabricPieceSelectionViewModel)window.DataContext;
            // With no earlier selection the picker's active list starts as every piece in the
            // table.
            if (this.selectedFabricPieces == null)
            {
                this.selectedFabricPieces = new List<ITableItemFabricPieceViewModel>();
                this.selectedFabricPieces.AddRange(this.shapeData.GradingDataViewModel.TableFabricPieceViewModel.Items);
            }
            // The user-defined set is seeded once, from whatever is selected when the picker first
            // opens, and is kept between openings.
            if (this.userdefinedFabricPieces == null)
            {
                this.userdefinedFabricPieces = new List<ITableItemFabricPieceViewModel>();
                this.userdefinedFabricPieces.AddRange(this.selectedFabricPieces);
            }
            viewModel.SetItems(this.shapeData.GradingDataViewModel.TableFabricPieceViewModel.Items, this.userdefinedFabricPieces);
            window.Owner = this.Parent;
            window.DoModal();
            if (window.ExitState == DialogExitState.OK)
            {
                this.selectedFabricPieces.Clear();
                this.selectedFabricPieces.AddRange(viewModel.GetSelectedItems());
                this.userdefinedFabricPieces.Clear();
                this.userdefinedFabricPieces.AddRange(viewModel.GetSelectedItems());
                this.defaultLayout.LastSelectedUserFabricPieces = string.Join(";", this.selectedFabricPieces.Select((ITableItemFabricPieceViewModel i) => i.Key).ToArray());
                window.Close();
                return true;
            }
            window.Close();
            return false;
        }

        /// <summary>
        /// Opens the piece picker when Userdefined is picked, as the graphics drop-down opens its
        /// settings for its Userdefined row. The choice is then stored in the layout as
        /// LoadFabricPieces reads it (a piece by its name, else the kind's name) and loaded into
        /// the print job, and the preview refreshes.
        /// </summary>
        public void ComboBoxFabricPiecesDropDownClosed(object sender, EventArgs e)
        {
            // With nothing picked the handler leaves everything as it is.
            if (this.selectedFabricPieceItem != null)
            {
                if (this.selectedFabricPieceItem.Kind == FabricPieceItem.ItemKind.Userdefined)
                {
                    this.SelectFabricPieces();
                }
                this.defaultLayout.LastSelectedFabricPiece = (this.selectedFabricPieceItem.Kind == FabricPieceItem.ItemKind.FabricPiece) ? this.selectedFabricPieceItem.Name : this.selectedFabricPieceItem.Kind.ToString();
                this.LoadFabricPieces();
                // CanPrintingTrueScaling depends on how many pieces are selected, so it is raised
                // again after the selection changes.
                this.RaiseCanPrintingTrueScalingChanged();
                this.RefreshPreview();
            }
        }

        public IEnumerable<GraphicItem> GraphicItems
        {
            get
            {
                return this.graphicItems;
            }
        }

        public GraphicItem SelectedGraphicItem
        {
            get
            {
                return this.selectedGraphicItem;
            }
            // The choice is applied when the list closes (ComboBoxGraphicsDropDownClosed).
            set
            {
                this.selectedGraphicItem = value;
            }
        }

        /// <summary>
        /// Opens the graphic settings only when Userdefined is picked while the stored choice is
        /// still Measurements. A repeat Userdefined pick does not reopen the dialog. The choice is
        /// then stored in the layout and its flags loaded into the print job.
        /// </summary>
        public void ComboBoxGraphicsDropDownClosed(object sender, EventArgs e)
        {
            // If the dialog is cancelled, Userdefined is still stored below. The layout's
            // unchanged measurement flags are then applied by LoadGraphicItems.
            if (this.selectedGraphicItem.Kind == GraphicItem.GraphicKind.Userdefined && this.defaultLayout.LastSelectedGraphic == GraphicItem.GraphicKind.Measurements.ToString())
            {
                if (this.EditGraphicSettings())
                {
                    this.RefreshPreview();
                }
            }
            this.defaultLayout.LastSelectedGraphic = this.selectedGraphicItem.Kind.ToString();
            this.LoadGraphicItems();
            this.RefreshPreview();
        }

        /// <summary>
        /// Rebuilds the two graphic rows and applies the stored graphic kind. Userdefined copies
        /// the layout's three measurement flags into the print job. Any other value, or text that
        /// does not parse, prints only the measurement table.
        /// </summary>
        private void LoadGraphicItems()
        {
            this.graphicItems.Clear();
            this.graphicItems.Add(new GraphicItem(GraphicItem.GraphicKind.Measurements));
            this.graphicItems.Add(new GraphicItem(GraphicItem.GraphicKind.Userdefined));
            GraphicItem.GraphicKind kind;
            if (!Enum.TryParse(this.defaultLayout.LastSelectedGraphic, out kind))
            {
                kind = GraphicItem.GraphicKind.Measurements;
            }
            this.selectedGraphicItem = this.graphicItems.First((GraphicItem row) => row.Kind == kind);
            switch (kind)
            {
                case GraphicItem.GraphicKind.Userdefined:
                    this.printSettings.IsPrintMeasurementWithMeasurementTable = this.defaultLayout.IsMeasurementWithMeasurementTable;
                    this.printSettings.IsPrintMeasurementWithStitchDensityTable = this.defaultLayout.IsMeasurementWithStitchDensityTable;
                    this.printSettings.IsPrintMeasurementKnitSpecifications = this.defaultLayout.IsMeasurementKnitSpecifications;
                    break;
                default:
                    this.printSettings.IsPrintMeasurementWithMeasurementTable = true;
                    this.printSettings.IsPrintMeasurementWithStitchDensityTable = false;
                    this.printSettings.IsPrintMeasurementKnitSpecifications = false;
                    break;
            }
            // The measurement view flag is taken from the layout in every case.
            // IsPrintingMeasurement writes it back there.
            this.printSettings.IsPrintMeasurement = this.defaultLayout.IsMeasurementView;
            base.OnPropertyChanged(() => this.SelectedGraphicItem);
        }

        /// <summary>
        /// The dialog is seeded from the layout, not from printSettings. On OK the answers go into
        /// printSettings and are copied back into the layout so LoadGraphicItems restores them
        /// later. On cancel neither changes and false is returned.
        /// </summary>
        private bool EditGraphicSettings()
        {
            GraphicPrintOptionsDialog window = new GraphicPrintOptionsDialog { DataContext = new GraphicPrintOptionsViewModel() };
            window.InitViewModel();
            GraphicPrintOptionsViewModel viewModel = (GraphicPrintOptionsViewModel)window.DataContext;
            viewModel.IsPrintMeasurementTableInGraphic = this.defaultLayout.IsMeasurementWithMeasurementTable;
            viewModel.IsPrintStitchDensityTableInGraphic = this.defaultLayout.IsMeasurementWithStitchDensityTable;
            viewModel.IsPrintDimensionKnitSpecification = this.defaultLayout.IsMeasurementKnitSpecifications;
            window.Owner = this.Parent;
            window.DoModal();
            if (window.ExitState == DialogExitState.OK)
            {
                this.printSettings.IsPrintMeasurementWithMeasurementTable = viewModel.IsPrintMeasurementTableInGraphic;
                this.printSettings.IsPrintMeasurementWithStitchDensityTable = viewModel.IsPrintStitchDensityTableInGraphic;
                this.printSettings.IsPrintMeasurementKnitSpecifications = viewModel.IsPrintDimensionKnitSpecification;
                this.defaultLayout.IsMeasurementWithMeasurementTable = this.printSettings.IsPrintMeasurementWithMeasurementTable;
                this.defaultLayout.IsMeasurementWithStitchDensityTable = this.printSettings.IsPrintMeasurementWithStitchDensityTable;
                this.defaultLayout.IsMeasurementKnitSpecifications = this.printSettings.IsPrintMeasurementKnitSpecifications;
                window.Close();
                return true;
            }
            window.Close();
            return false;
        }

        public IEnumerable<TableKindItem> TableKindItems
        {
            get
            {
                return this.tableKindItems;
            }
        }

        /// <summary>
        /// Opens the table options only when Userdefined is selected and the stored kind is still
        /// Measurement; a confirmed edit rebuilds the preview. Unlike the graphics handler, it
        /// stores nothing itself: the SelectedTableKindItem setter stores the kind.
        /// </summary>
        public void ComboBoxTablesDropDownClosed(object sender, EventArgs e)
        {
            if (this.selectedTableKindItem.Kind == TableKindItem.TableKind.Userdefined && this.interProcessData.GetPrintingLastSelectedTableKind() == TableKindItem.TableKind.Measurement.ToString())
            {
                if (this.EditTableSettings())
                {
                    this.RefreshPreview();
                }
            }
        }

        public TableKindItem SelectedTableKindItem
        {
            get
            {
                return this.selectedTableKindItem;
            }
            set
            {
                if (value != null)
                {
                    // Picking the item that is already selected is ignored, except for
                    // Userdefined, which is always let through.
                    if (this.selectedTableKindItem != value || value.Kind == TableKindItem.TableKind.Userdefined)
                    {
                        this.selectedTableKindItem = value;
                        this.OnPropertyChanged("SubsetRewind");
                        // The subline and correction flags are cleared for every kind. Within this
                        // setter only a confirmed Userdefined edit sets them again.
                        this.printSettings.IsPrintTableMeasurement_WithSublines = false;
                        this.printSettings.IsPrintTableMeasurement_WithCorrection = false;
                        // Every kind except Userdefined clears the four table flags. Userdefined
                        // opens EditTableSettings unless Userdefined is already the stored kind;
                        // otherwise the current flags stay.
                        switch (value.Kind)
                        {
                            case TableKindItem.TableKind.Measurement:
                                this.printSettings.IsPrintTableMeasurement = false;
                                this.printSettings.IsPrintTableStitchDensity = false;
                                this.printSettings.IsPrintTableYarn = false;
                                this.printSettings.IsPrintTableKnittingRange = false;
                                break;
                            case TableKindItem.TableKind.StitchDensity:
                                this.printSettings.IsPrintTableMeasurement = false;
                                this.printSettings.IsPrintTableStitchDensity = false;
                                this.printSettings.IsPrintTableYarn = false;
                                this.printSettings.IsPrintTableKnittingRange = false;
                                break;
                            case TableKindItem.TableKind.Yarn:
                                this.printSettings.IsPrintTableMeasurement = false;
                                this.printSettings.IsPrintTableStitchDensity = false;
                                this.printSettings.IsPrintTableYarn = false;
                                this.printSettings.IsPrintTableKnittingRange = false;
                                break;
                            case TableKindItem.TableKind.KnittingRange:
                                this.printSettings.IsPrintTableMeasurement = false;
                                this.printSettings.IsPrintTableStitchDensity = false;
                                this.printSettings.IsPrintTableYarn = false;
                                this.printSettings.IsPrintTableKnittingRange = false;
                                break;
                            case TableKindItem.TableKind.None:
                                this.printSettings.IsPrintTableMeasurement = false;
                                this.printSettings.IsPrintTableStitchDensity = false;
                                this.printSettings.IsPrintTableYarn = false;
                                this.printSettings.IsPrintTableKnittingRange = false;
                                break;
                            case TableKindItem.TableKind.All:
                                this.printSettings.IsPrintTableMeasurement = false;
                                this.printSettings.IsPrintTableStitchDensity = false;
                                this.printSettings.IsPrintTableYarn = false;
                                this.printSettings.IsPrintTableKnittingRange = false;
                                break;
                            case TableKindItem.TableKind.Userdefined:
                                if (this.interProcessData.GetPrintingLastSelectedTableKind() != TableKindItem.TableKind.Userdefined.ToString())
                                {
                                    bool confirmed = this.EditTableSettings();
                                }
                                break;
                        }
                        // The kind is stored by name before the preview rebuild.
                        // LoadTableKindItems and ComboBoxTablesDropDownClosed read it back.
                        this.interProcessData.SetPrintingLastSelectedTableKind(value.Kind.ToString());
                        this.RefreshPreview();
                    }
                }
            }
        }

        /// <summary>
        /// None, Measurement, StitchDensity and Userdefined are offered. A stored kind that is not in
        /// the list selects None but still applies that kind's flags.
        /// </summary>
        private void LoadTableKindItems()
        {
            this.tableKindItems.Clear();
            // Row order matters: index 0 is None, used for stored kinds not in the list, and index
            // 1 is Measurement, used when the stored text does not parse. The null is cast to
            // ITable to pick that constructor over the ITableRefBase one.
            this.tableKindItems.Add(new TableKindItem(TableKindItem.TableKind.None, (Lanvemex.Components.Data.PatternData.Tables.ITable)null));
            this.tableKindItems.Add(new TableKindItem(TableKindItem.TableKind.Measurement, (Lanvemex.Components.Data.PatternData.Tables.ITable)null));
            this.tableKindItems.Add(new TableKindItem(TableKindItem.TableKind.StitchDensity, (Lanvemex.Components.Data.PatternData.Tables.ITable)null));
            this.tableKindItems.Add(new TableKindItem(TableKindItem.TableKind.Userdefined, (Lanvemex.Components.Data.PatternData.Tables.ITable)null));
            // Sublines and correction are cleared first, so only the Userdefined branch can turn
            // them back on.
            this.printSettings.IsPrintTableMeasurement_WithSublines = false;
            this.printSettings.IsPrintTableMeasurement_WithCorrection = false;
            TableKindItem.TableKind kind;
            if (Enum.TryParse(this.interProcessData.GetPrintingLastSelectedTableKind(), out kind))
            {
                this.selectedTableKindItem = this.tableKindItems.FirstOrDefault((TableKindItem rw) => rw.Kind == kind);
                if (this.selectedTableKindItem == null)
                {
                    this.selectedTableKindItem = this.tableKindItems[0];
                }
                switch (kind)
                {
                    case TableKindItem.TableKind.Measurement:
                        this.printSettings.IsPrintTableMeasurement = false;
                        this.printSettings.IsPrintTableStitchDensity = false;
                        this.printSettings.IsPrintTableYarn = false;
                        this.printSettings.IsPrintTableKnittingRange = false;
                        break;
                    case TableKindItem.TableKind.StitchDensity:
                        this.printSettings.IsPrintTableMeasurement = false;
                        this.printSettings.IsPrintTableStitchDensity = false;
                        this.printSettings.IsPrintTableYarn = false;
                        this.printSettings.IsPrintTableKnittingRange = false;
                        break;
                    case TableKindItem.TableKind.Yarn:
                        this.printSettings.IsPrintTableMeasurement = false;
                        this.printSettings.IsPrintTableStitchDensity = false;
                        this.printSettings.IsPrintTableYarn = false;
                        this.printSettings.IsPrintTableKnittingRange = false;
                        break;
                    case TableKindItem.TableKind.KnittingRange:
                        this.printSettings.IsPrintTableMeasurement = false;
                        this.printSettings.IsPrintTableStitchDensity = false;
                        this.printSettings.IsPrintTableYarn = false;
                        this.printSettings.IsPrintTableKnittingRange = false;
                        break;
                    case TableKindItem.TableKind.None:
                        this.printSettings.IsPrintTableMeasurement = false;
                        this.printSettings.IsPrintTableStitchDensity = false;
                        this.printSettings.IsPrintTableYarn = false;
                        this.printSettings.IsPrintTableKnittingRange = false;
                        break;
                    case TableKindItem.TableKind.All:
                        this.printSettings.IsPrintTableMeasurement = false;
                        this.printSettings.IsPrintTableStitchDensity = false;
                        this.printSettings.IsPrintTableYarn = false;
                        this.printSettings.IsPrintTableKnittingRange = false;
                        break;
                    case TableKindItem.TableKind.Userdefined:
                        // Userdefined restores all six table flags from interProcessData, as
                        // EditTableSettings saved them.
                        this.printSettings.IsPrintTableMeasurement = this.interProcessData.GetPrintingMeasurementTable();
                        this.printSettings.IsPrintTableMeasurement_WithSublines = this.interProcessData.GetPrintingMeasurementTableWithSublines();
                        this.printSettings.IsPrintTableMeasurement_WithCorrection = this.interProcessData.GetPrintingMeasurementTableWithCorrection();
                        this.printSettings.IsPrintTableStitchDensity = this.interProcessData.GetPrintingStitchDensityTable();
                        this.printSettings.IsPrintTableYarn = this.interProcessData.GetPrintingYarnTable();
                        this.printSettings.IsPrintTableKnittingRange = this.interProcessData.GetPrintingKnittingRangeTable();
                        break;
                }
            }
            else
            {
                // Missing or unreadable stored text selects the Measurement row, with all table
                // flags off.
                this.selectedTableKindItem = this.tableKindItems[1];
                this.printSettings.IsPrintTableMeasurement = false;
                this.printSettings.IsPrintTableStitchDensity = false;
                this.printSettings.IsPrintTableYarn = false;
                this.printSettings.IsPrintTableKnittingRange = false;
            }
            base.OnPropertyChanged(() => this.SelectedTableKindItem);
        }

        /// <summary>
        /// Seeds the dialog with the six stored table flags from interProcessData. On OK it copies
        /// the answers into printSettings, saves them back and returns true. On cancel nothing
        /// changes and it returns false.
        /// </summary>
        private bool EditTableSettings()
        {
            TablePrintOptionsDialog window = new TablePrintOptionsDialog { DataContext = new TablePrintOptionsViewModel() };
            window.InitViewModel();
            TablePrintOptionsViewModel configs = (TablePrintOptionsViewModel)window.DataContext;
            configs.IsPrintTableMeasurement = this.interProcessData.GetPrintingMeasurementTable();
            configs.IsPrintTableMeasurement_WithSublines = this.interProcessData.GetPrintingMeasurementTableWithSublines();
            configs.IsPrintTableMeasurement_WithCorrection = this.interProcessData.GetPrintingMeasurementTableWithCorrection();
            configs.IsPrintTableStitchDensity = this.interProcessData.GetPrintingStitchDensityTable();
            configs.IsPrintTableKnittingRange = this.interProcessData.GetPrintingKnittingRangeTable();
            configs.IsPrintTableYarn = this.interProcessData.GetPrintingYarnTable();
            window.Owner = this.Parent;
            window.DoModal();
            if (window.ExitState == DialogExitState.OK)
            {
                this.printSettings.IsPrintTableMeasurement = configs.IsPrintTableMeasurement;
                this.printSettings.IsPrintTableMeasurement_WithSublines = configs.IsPrintTableMeasurement_WithSublines;
                this.printSettings.IsPrintTableMeasurement_WithCorrection = configs.IsPrintTableMeasurement_WithCorrection;
                this.printSettings.IsPrintTableStitchDensity = configs.IsPrintTableStitchDensity;
                this.printSettings.IsPrintTableYarn = configs.IsPrintTableYarn;
                this.printSettings.IsPrintTableKnittingRange = configs.IsPrintTableKnittingRange;
                this.interProcessData.SetPrintingMeasurementTable(this.printSettings.IsPrintTableMeasurement);
                this.interProcessData.SetPrintingMeasurementTableWithSublines(this.printSettings.IsPrintTableMeasurement_WithSublines);
                this.interProcessData.SetPrintingMeasurementTableWithCorrection(this.printSettings.IsPrintTableMeasurement_WithCorrection);
                this.interProcessData.SetPrintingStitchDensityTable(this.printSettings.IsPrintTableStitchDensity);
                this.interProcessData.SetPrintingYarnTable(this.printSettings.IsPrintTableYarn);
                this.interProcessData.SetPrintingKnittingRangeTable(this.printSettings.IsPrintTableKnittingRange);
                window.Close();
                return true;
            }
            window.Close();
            return false;
        }

        /// <summary>
        /// Categories and the current selection live in the static PlaceholderCategories, so the
        /// selection is shared with every other user of that class, not kept per view model.
        /// </summary>
        public IEnumerable<PlaceholderCategory> Placeholders
        {
            get
            {
                return PlaceholderCategories.All;
            }
        }

        public PlaceholderCategory SelectedPlaceholder
        {
            get
            {
                return PlaceholderCategories.Selected;
            }
            set
            {
                // Picking a category also selects its default placeholder. A null category clears
                // the category but leaves the previous placeholder selected.
                if (value != this.SelectedPlaceholder)
                {
                    PlaceholderCategories.Selected = value;
                    if (value != null)
                    {
                        PlaceholderCategories.SelectedPlaceholder = value.DefaultPlaceholder;
                    }
                    base.OnPropertyChanged("SelectedPlaceholder");
                }
            }
        }

        public IEnumerable<PopupConfigRowContainerItem> Printers
        {
            get
            {
                // Built once from the installed printers. If no printer is installed the cache
                // stays empty, so every read scans again.
                if (!this.printers.Any<PopupConfigRowContainerItem>())
                {
                    foreach (object printer in PrinterSettings.InstalledPrinters)
                    {
                        PopupConfigRowContainerItem popupConfigRowContainerItem = new PopupConfigRowContainerItem();
                        // Each row shows a printer icon and the name; its alternative shows a
                        // status icon and "name: status". Parts[1] holds the name that
                        // SelectedPrinter and IsSelectedPrinter compare, and AlternativeParts[1]
                        // is the text that UpdatePrinterStatusText rewrites.
                        popupConfigRowContainerItem.Alternative = new PopupConfigRowContainerItem();
                        PopupConfigPartImage popupConfigPartImage = new PopupConfigPartImage(ImageResourceProvider.GetResource(AppImages.Printer, false));
                        popupConfigRowContainerItem.Parts.Add(popupConfigPartImage);
                        PopupConfigPartTextBlock popupConfigPartTextBlock = new PopupConfigPartTextBlock((string)printer);
                        popupConfigRowContainerItem.Parts.Add(popupConfigPartTextBlock);
                        popupConfigPartImage = new PopupConfigPartImage(ImageResourceProvider.GetResource(AppImages.Status, false));
                        popupConfigRowContainerItem.AlternativeParts.Add(popupConfigPartImage);
                        popupConfigPartTextBlock = new PopupConfigPartTextBlock(string.Concat(printer, ": ", this.PrinterStatus));
                        popupConfigRowContainerItem.AlternativeParts.Add(popupConfigPartTextBlock);
                        this.printers.Add(popupConfigRowContainerItem);
                    }
                }
                return this.printers.AsEnumerable<PopupConfigRowContainerItem>();
            }
        }

        public PopupConfigRowContainerItem SelectedPrinter
        {
            get
            {
                // The selected row is found by comparing each row's name text with
                // printerSettings.PrinterName.
                return this.printers.FirstOrDefault(new Func<PopupConfigRowContainerItem, bool>(this.IsSelectedPrinter));
            }
            // A null value throws. Choosing a new printer replaces printerSettings, which drops
            // the page range set on the old one.
            set
            {
                // Picking the current printer again is ignored. A different printer rebuilds the
                // queue, the paper list and the paper choice through InitializePrinter.
                if (this.printerSettings.PrinterName != ((PopupConfigPartTextBlock)value.Parts[1]).Text)
                {
                    PrinterSettings settings = new PrinterSettings();
                    settings.PrinterName = ((PopupConfigPartTextBlock)value.Parts[1]).Text;
                    this.printerSettings = settings;
                    this.InitializePrinter();
                    base.OnPropertyChanged("SelectedPrinter");
                }
            }
        }

        /// <summary>
        /// Builds printSettings.PrintQueue from printerSettings.PrinterName, rebuilds the paper
        /// list for that queue and picks the paper and orientation stored in interProcessData. If
        /// the stored paper is not offered, the ticket's current paper is used. printSettings must
        /// exist first. An invalid printer name switches to the first installed printer, and that
        /// setter calls this method again.
        /// </summary>
        private void InitializePrinter()
        {
            if (!this.printerSettings.IsValid)
            {
                this.SelectedPrinter = this.Printers.FirstOrDefault<PopupConfigRowContainerItem>();
                return;
            }
            // A name containing "(" is split at its last "(" into a server part and a queue part,
            // and the queue is opened on that server. Other names are looked up on the local print
            // server.
            if (this.printerSettings.PrinterName.Contains("("))
            {
                string serverName = this.printerSettings.PrinterName.Substring(0, this.printerSettings.PrinterName.LastIndexOf("(", StringComparison.Ordinal));
                string queueName = this.printerSettings.PrinterName.Substring(this.printerSettings.PrinterName.LastIndexOf("(", StringComparison.Ordinal) + 1);
                PrintServer printServer = new PrintServer(serverName);
                this.printSettings.PrintQueue = new PrintQueue(printServer, queueName);
            }
            else
            {
                PrintServer printServer2 = new PrintServer();
                if (this.printerSettings.IsValid)
                {
                    this.printSettings.PrintQueue = new PrintQueue(printServer2, this.printerSettings.PrinterName);
                }
            }
            // Clearing the cache makes PaperSizes rebuild its list from the new queue's
            // capabilities on the next read.
            this.paperSizes = null;
            string papername = string.Empty;
            PageMediaSizeName d;
            // The stored paper is a PageMediaSizeName member name. It is turned into display text,
            // because paper rows are matched by their text.
            if (Enum.TryParse(this.interProcessData.GetPrintingSelectedPaper(), out d))
            {
                papername = this.GetPaperName(d);
            }
            ImageTextComboBoxItem imageTextComboBoxItem = this.PaperSizes.FirstOrDefault((ImageTextComboBoxItem row) => row.SelectedContent.Text == papername);
            base.OnPropertyChanged(() => this.PaperSizes);
            // The list stays null only when printSettings is null, and then there is nothing to
            // select.
            if (this.paperSizes == null)
            {
                return;
            }
            if (imageTextComboBoxItem == null)
            {
                papername = this.GetPaperName(this.printSettings.PrintTicket.PageMediaSize);
                imageTextComboBoxItem = this.PaperSizes.FirstOrDefault((ImageTextComboBoxItem row) => row.SelectedContent.Text == papername);
            }
            if (imageTextComboBoxItem != null)
            {
                PageMediaSize pageMediaSize = (PageMediaSize)imageTextComboBoxItem.SelectedContent.HelperObject;
                this.printSettings.PrintTicket.PageMediaSize = pageMediaSize;
                // Written to the field, not through SelectedPaperIndex, so no prompt, item
                // transfer or reload runs here.
                this.selectedPaperIndex = this.paperSizes.IndexOf(imageTextComboBoxItem);
            }
            // A stored orientation of 1 or more gives landscape; 0 or less gives portrait.
            this.printSettings.PrintTicket.PageOrientation = new PageOrientation?((this.interProcessData.GetPrintingSelectedPaperOrientation() > 0) ? PageOrientation.Landscape : PageOrientation.Portrait);
            base.OnPropertyChanged(() => this.SelectedPaperIndex);
            base.OnPropertyChanged(() => this.SelectedPaperOrientation);
            // The queue status is captured now, so the poll reports only later changes.
            this.printQueueStatus = ((this.printSettings.PrintQueue != null) ? this.printSettings.PrintQueue.QueueStatus : PrintQueueStatus.None);
            this.UpdatePrinterStatusText();
        }

        /// <summary>
        /// Loops on a pool thread until the token is cancelled, calling CheckPrinterStatus about
        /// every 500 ms. A cancelled delay throws; the catches swallow that, and the next pass sees
        /// the cancellation and leaves the loop.
        /// </summary>
        private void PollPrinterStatus(object d)
        {
            CancellationToken cancellationToken = (CancellationToken)d;
            while (true)
            {
                try
                {
                    if (cancellationToken.IsCancellationRequested)
                    {
                        break;
                    }
                    Task.Delay(500, cancellationToken).Wait(cancellationToken);
                    Dispatcher.CurrentDispatcher.Invoke(new Action(this.CheckPrinterStatus));
                }
                catch (TaskCanceledException)
                {
                }
                catch (OperationCanceledException)
                {
                }
            }
        }

        public IEnumerable<ImageTextComboBoxItem> PaperSizes
        {
            get
            {
                // Lists the media sizes the queue supports for the current ticket. The list is
                // built once and cached until InitializePrinter clears it. Without a queue an
                // empty list is cached.
                if (this.printSettings != null && this.paperSizes == null)
                {
                    this.paperSizes = new List<ImageTextComboBoxItem>();
                    if (this.printSettings.PrintQueue == null)
                    {
                        return this.paperSizes;
                    }
                    foreach (PageMediaSize pageMediaSize in this.printSettings.PrintQueue.GetPrintCapabilities(this.printSettings.PrintTicket).PageMediaSizeCapability)
                    {
                        ImageTextComboBoxItem item = new ImageTextComboBoxItem();
                        // Both contents carry the PageMediaSize in HelperObject.
                        // SelectedPaperIndex reads the selected content and ImportLayout reads the
                        // drop-down content, so the two must stay the same size.
                        item.SelectedContent = new ImageTextComboBoxContent
                        {
                            Text = this.GetPaperName(pageMediaSize),
                            HelperObject = pageMediaSize
                        };
                        item.DropDownContent = new ImageTextComboBoxContent
                        {
                            Text = this.GetPaperName(pageMediaSize),
                            HelperObject = pageMediaSize,
                            ImageBrush = ImageResourceProvider.GetResource(AppImages.PaperSize, false),
                            AboveLine = 1.0,
                            BelowLine = 1.0,
                            ImageBrushHeight = 36.0
                        };
                        this.paperSizes.Add(item);
                    }
                }
                return this.paperSizes;
            }
        }

        public int SelectedPaperIndex
        {
            get
            {
                return this.selectedPaperIndex;
            }
            set
            {
                if (value != this.selectedPaperIndex)
                {
                    this.selectedPaperIndex = value;
                    // -1 means no selection: only the index is stored and PaperAreaWidth is
                    // raised.
                    if (value != -1)
                    {
                        // The prompt comes before the paper changes, because the pending import
                        // file and the modified state belong to the old layout file name.
                        this.AskForUnsavedChanges();
                        // The source name, size and orientation are captured before the ticket
                        // changes and the target ones after, so TransferPrintItems gets both
                        // sides.
                        string sourcePaperId = this.CurrentCustomerLayoutFileName;
                        PageMediaSize sourcePageMediaSize = this.printSettings.PrintTicket.PageMediaSize;
                        int sourcePaperOrientation = this.SelectedPaperOrientation;
                        PageMediaSize pageMediaSize = (PageMediaSize)this.paperSizes[value].SelectedContent.HelperObject;
                        this.printSettings.PrintTicket.PageMediaSize = pageMediaSize;
                        // Only named sizes are remembered in interProcessData. A custom size is
                        // applied to the ticket but not stored.
                        if (pageMediaSize.PageMediaSizeName.HasValue)
                        {
                            this.interProcessData.SetPrintingSelectedPaper(pageMediaSize.PageMediaSizeName.Value.ToString());
                        }
                        string targetPaperId = this.CurrentCustomerLayoutFileName;
                        PageMediaSize targetPageMediaSize = this.printSettings.PrintTicket.PageMediaSize;
                        int targetPaperOrientation = this.SelectedPaperOrientation;
                        // Only print preview copies customized items to the new paper. The layout
                        // editors just load the layout for it.
                        if (this.printMode == PrintMode.PrintPreview)
                        {
                            this.TransferPrintItems(targetPaperId, targetPageMediaSize, targetPaperOrientation, sourcePaperId, sourcePageMediaSize, sourcePaperOrientation);
                        }
                        this.ReloadLayout();
                        this.RefreshPreview();
                    }
                    this.OnPropertyChanged("PaperAreaWidth");
                }
            }
        }

        public IEnumerable<ImageTextComboBoxItem> PaperOrientations
        {
            get
            {
                // Each enumeration creates a new pair of items in a fixed order: index 0 portrait,
                // index 1 landscape. This matches the SelectedPaperOrientation values and the
                // orientation digit that ImportLayout uses as an index.
                ImageTextComboBoxItem portrait = new ImageTextComboBoxItem();
                ImageTextComboBoxContent portraitContent = new ImageTextComboBoxContent();
                portraitContent.Text = Strings.Text_Portrait.ToString();
                portraitContent.ImageBrush = ImageResourceProvider.GetResource(AppImages.Portrait, false);
                portraitContent.AboveLine = 0.0;
                portraitContent.BelowLine = 0.0;
                portraitContent.ImageBrushHeight = 16.0;
                portrait.SelectedContent = portraitContent;
                ImageTextComboBoxContent portraitDropDownContent = new ImageTextComboBoxContent();
                portraitDropDownContent.Text = Strings.Text_Portrait.ToString();
                portraitDropDownContent.ImageBrush = ImageResourceProvider.GetResource(AppImages.PortraitLarge, false);
                portraitDropDownContent.AboveLine = 1.0;
                portraitDropDownContent.BelowLine = 1.0;
                portraitDropDownContent.ImageBrushHeight = 36.0;
                portrait.DropDownContent = portraitDropDownContent;
                yield return portrait;

                ImageTextComboBoxItem landscape = new ImageTextComboBoxItem();
                ImageTextComboBoxContent landscapeContent = new ImageTextComboBoxContent();
                landscapeContent.Text = Strings.Text_Landscape.ToString();
                landscapeContent.ImageBrush = ImageResourceProvider.GetResource(AppImages.Landscape, false);
                landscapeContent.AboveLine = 0.0;
                landscapeContent.BelowLine = 0.0;
                landscapeContent.ImageBrushHeight = 16.0;
                landscape.SelectedContent = landscapeContent;
                ImageTextComboBoxContent landscapeDropDownContent = new ImageTextComboBoxContent();
                landscapeDropDownContent.Text = Strings.Text_Landscape.ToString();
                landscapeDropDownContent.ImageBrush = ImageResourceProvider.GetResource(AppImages.LandscapeLarge, false);
                landscapeDropDownContent.AboveLine = 1.0;
                landscapeDropDownContent.BelowLine = 1.0;
                landscapeDropDownContent.ImageBrushHeight = 36.0;
                landscape.DropDownContent = landscapeDropDownContent;
                yield return landscape;
            }
        }

        public int SelectedPaperOrientation
        {
            get
            {
                // 0 means portrait, 1 landscape, and -1 no queue or no orientation in the ticket.
                // Any orientation other than Landscape reads as portrait.
                if (this.printSettings != null && this.printSettings.PrintQueue != null)
                {
                    PageOrientation? pageOrientation = this.printSettings.PrintTicket.PageOrientation;
                    if (pageOrientation.HasValue)
                    {
                        if (pageOrientation.Value != PageOrientation.Landscape)
                        {
                            return 0;
                        }
                        return 1;
                    }
                }
                return -1;
            }
            set
            {
                // Ignored without a queue. Otherwise it follows the same steps as the
                // SelectedPaperIndex setter: prompt, capture the source, set the ticket
                // orientation and store the value, capture the target, copy items in print
                // preview, reload and rebuild the preview.
                if (this.printSettings.PrintQueue != null)
                {
                    this.AskForUnsavedChanges();
                    string sourcePaperId = this.CurrentCustomerLayoutFileName;
                    PageMediaSize sourcePageMediaSize = this.printSettings.PrintTicket.PageMediaSize;
                    int sourcePaperOrientation = this.SelectedPaperOrientation;
                    this.printSettings.PrintTicket.PageOrientation = new PageOrientation?((value > 0) ? PageOrientation.Landscape : PageOrientation.Portrait);
                    this.interProcessData.SetPrintingSelectedPaperOrientation(value);
                    string targetPaperId = this.CurrentCustomerLayoutFileName;
                    PageMediaSize targetPageMediaSize = this.printSettings.PrintTicket.PageMediaSize;
                    int targetPaperOrientation = this.SelectedPaperOrientation;
                    if (this.printMode == PrintMode.PrintPreview)
                    {
                        this.TransferPrintItems(targetPaperId, targetPageMediaSize, targetPaperOrientation, sourcePaperId, sourcePageMediaSize, sourcePaperOrientation);
                    }
                    this.ReloadLayout();
                    this.RefreshPreview();
                    this.OnPropertyChanged("SelectedPaperOrientation");
                }
            }
        }

        /// <summary>
        /// Flags are checked in a fixed priority order, so Paused wins over Error and so on. The
        /// text comes from the resource key "Backstage_HostIntegration_PrinterStatus" plus the flag
        /// name. A combination of flags not listed above is named by its lowest flag, the first of
        /// its composite name, as the listed flags are checked from the lowest up.
        /// </summary>
        public string PrinterStatus
        {
            get
            {
                if (this.printSettings != null)
                {
                    if (this.printSettings.PrintQueue == null)
                    {
                        return Strings.ResourceManager.GetObject(this.GetPrinterStatusKey(PrintQueueStatus.None)).ToString();
                    }
                    PrintQueue printQueue = this.printSettings.PrintQueue;
                    if ((printQueue.QueueStatus & PrintQueueStatus.Paused) == PrintQueueStatus.Paused)
                    {
                        return Strings.ResourceManager.GetObject(this.GetPrinterStatusKey(PrintQueueStatus.Paused)).ToString();
                    }
                    if ((printQueue.QueueStatus & PrintQueueStatus.Error) == PrintQueueStatus.Error)
                    {
                        return Strings.ResourceManager.GetObject(this.GetPrinterStatusKey(PrintQueueStatus.Error)).ToString();
                    }
                    if ((printQueue.QueueStatus & PrintQueueStatus.PendingDeletion) == PrintQueueStatus.PendingDeletion)
                    {
                        return Strings.ResourceManager.GetObject(this.GetPrinterStatusKey(PrintQueueStatus.PendingDeletion)).ToString();
                    }
                    if ((printQueue.QueueStatus & PrintQueueStatus.PaperJam) == PrintQueueStatus.PaperJam)
                    {
                        return Strings.ResourceManager.GetObject(this.GetPrinterStatusKey(PrintQueueStatus.PaperJam)).ToString();
                    }
                    if ((printQueue.QueueStatus & PrintQueueStatus.PaperOut) == PrintQueueStatus.PaperOut)
                    {
                        return Strings.ResourceManager.GetObject(this.GetPrinterStatusKey(PrintQueueStatus.PaperOut)).ToString();
                    }
                    if ((printQueue.QueueStatus & PrintQueueStatus.ManualFeed) == PrintQueueStatus.ManualFeed)
                    {
                        return Strings.ResourceManager.GetObject(this.GetPrinterStatusKey(PrintQueueStatus.ManualFeed)).ToString();
                    }
                    if ((printQueue.QueueStatus & PrintQueueStatus.PaperProblem) == PrintQueueStatus.PaperProblem)
                    {
                        return Strings.ResourceManager.GetObject(this.GetPrinterStatusKey(PrintQueueStatus.PaperProblem)).ToString();
                    }
                    if ((printQueue.QueueStatus & PrintQueueStatus.Offline) == PrintQueueStatus.Offline)
                    {
                        return Strings.ResourceManager.GetObject(this.GetPrinterStatusKey(PrintQueueStatus.Offline)).ToString();
                    }
                    if ((printQueue.QueueStatus & PrintQueueStatus.IOActive) == PrintQueueStatus.IOActive)
                    {
                        return Strings.ResourceManager.GetObject(this.GetPrinterStatusKey(PrintQueueStatus.IOActive)).ToString();
                    }
                    if ((printQueue.QueueStatus & PrintQueueStatus.Busy) == PrintQueueStatus.Busy)
                    {
                        return Strings.ResourceManager.GetObject(this.GetPrinterStatusKey(PrintQueueStatus.Busy)).ToString();
                    }
                    if ((printQueue.QueueStatus & PrintQueueStatus.Printing) == PrintQueueStatus.Printing)
                    {
                        return Strings.ResourceManager.GetObject(this.GetPrinterStatusKey(PrintQueueStatus.Printing)).ToString();
                    }
                    if ((printQueue.QueueStatus & PrintQueueStatus.WarmingUp) == PrintQueueStatus.WarmingUp)
                    {
                        return Strings.ResourceManager.GetObject(this.GetPrinterStatusKey(PrintQueueStatus.WarmingUp)).ToString();
                    }
                    if ((printQueue.QueueStatus & PrintQueueStatus.TonerLow) == PrintQueueStatus.TonerLow)
                    {
                        return Strings.ResourceManager.GetObject(this.GetPrinterStatusKey(PrintQueueStatus.TonerLow)).ToString();
                    }
                    // The final lookup uses the whole status, for example None when no flag is
                    // set.
                    return Strings.ResourceManager.GetObject(this.GetPrinterStatusKey(this.printSettings.PrintQueue.QueueStatus)).ToString();
                }
                return string.Empty;
            }
        }

        /// <summary>
        /// Keeps only the first name of a combined flag value. Paused together with Error prints as
        /// "Paused, Error" and gives the key "Backstage_HostIntegration_PrinterStatusPaused".
        /// </summary>
        private string GetPrinterStatusKey(PrintQueueStatus d)
        {
            return "Backstage_HostIntegration_PrinterStatus" + d.ToString().Split(',')[0];
        }

        /// <summary>
        /// Null gives an empty name, and a size without a standard name gives "Custom". All custom
        /// sizes therefore share one layout file name per orientation.
        /// </summary>
        private string GetPaperName(PageMediaSize d)
        {
            if (d == null)
            {
                return string.Empty;
            }
            if (d.PageMediaSizeName.HasValue)
            {
                return this.GetPaperName(d.PageMediaSizeName.Value);
            }
            return "Custom";
        }

        /// <summary>
        /// Five ISO and JIS sizes get localized text; every other size uses its enum name, such as
        /// "NorthAmericaLetter". This text is both the paper label and the first part of the layout
        /// file name, so paper rows and layouts are matched by it.
        /// </summary>
        private string GetPaperName(PageMediaSizeName d)
        {
            switch (d)
            {
                case PageMediaSizeName.ISOA3:
                    return Strings.Text_PageMediaSize_ISOA3.ToString();
                case PageMediaSizeName.ISOA4:
                    return Strings.Text_PageMediaSize_ISOA4.ToString();
                case PageMediaSizeName.ISOA5:
                    return Strings.Text_PageMediaSize_ISOA5.ToString();
                case PageMediaSizeName.JISB4:
                    return Strings.Text_PageMediaSize_JISB4.ToString();
                case PageMediaSizeName.JISB5:
                    return Strings.Text_PageMediaSize_JISB5.ToString();
                default:
                    return d.ToString();
            }
        }

        /// <summary>
        /// Rewrites only the selected printer's alternative text, as "name: status". Other rows
        /// keep the text they got when built.
        /// </summary>
        private void UpdatePrinterStatusText()
        {
            if (this.SelectedPrinter != null)
            {
                ((PopupConfigPartTextBlock)this.SelectedPrinter.AlternativeParts[1]).Text = string.Concat(this.printerSettings.PrinterName, ": ", this.PrinterStatus);
            }
        }

        /// <summary>
        /// Copies customized, non-fixed items from each shape size's source-paper layout into its
        /// target-paper layout, scaled by target-over-source factors. Nothing happens when either
        /// paper lacks a width or height. The preview is rebuilt once first if any shape size has
        /// no layout for the target paper. Items are copied only where both layouts exist.
        /// </summary>
        private void TransferPrintItems(string d, PageMediaSize e, int o, string sourceId, PageMediaSize by, int @do)
        {
            string targetPaperId = d;
            string sourcePaperId = sourceId;
            double resizeX;
            double resizeY;
            if (PrintPropertiesControlViewModel.TryGetResizeFactors(e, o, by, @do, out resizeX, out resizeY))
            {
                foreach (IShapeSizeItemViewModel shapeSize in this.shapeData.Items)
                {
                    if (shapeSize.PrintLayouts.All((IShapeSizeLayout s) => s.PaperId != targetPaperId))
                    {
                        this.RefreshPreview();
                        break;
                    }
                }
                foreach (IShapeSizeItemViewModel shapeSize in this.shapeData.Items)
                {
                    IShapeSizeLayout sourceLayout = shapeSize.PrintLayouts.FirstOrDefault((IShapeSizeLayout s) => s.PaperId == sourcePaperId);
                    IShapeSizeLayout targetLayout = shapeSize.PrintLayouts.FirstOrDefault((IShapeSizeLayout s) => s.PaperId == targetPaperId);
                    if (sourceLayout != null && targetLayout != null)
                    {
                        IEnumerable<IPrintItemBase> borderItems = sourceLayout.PrintItemsHeader.Items.Where((IPrintItemBase item) => item.IsCustomized && !item.IsFixed);
                        IEnumerable<IPrintItemBase> cropMarkItems = sourceLayout.PrintItems.Items.Where((IPrintItemBase item) => item.IsCustomized && !item.IsFixed);
                        IEnumerable<IPrintItemBase> clippingMaskItems = sourceLayout.PrintItemsFooter.Items.Where((IPrintItemBase item) => item.IsCustomized && !item.IsFixed);
                        PrintPropertiesControlViewModel.CopyPrintItems(borderItems, targetLayout.PrintItemsHeader, resizeX, resizeY);
                        PrintPropertiesControlViewModel.CopyPrintItems(cropMarkItems, targetLayout.PrintItems, resizeX, resizeY);
                        PrintPropertiesControlViewModel.CopyPrintItems(clippingMaskItems, targetLayout.PrintItemsFooter, resizeX, resizeY);
                    }
                }
            }
        }

        private static void CopyPrintItems(IEnumerable<IPrintItemBase> d, IPrintItems e, double o = 1.0, double @as = 1.0)
        {
            foreach (IPrintItemBase printItem in d)
            {
                if (printItem is IPrintItemArrow)
                {
                    IPrintItemArrowRw printItemArrowRw = ((IPrintItemArrow)printItem).GetWritable();
                    printItemArrowRw.Scale(o, @as);
                    IPrintItemBase item = e.Set(printItemArrowRw);
                }
                else if (printItem is IPrintItemTable)
                {
                    IPrintItemTableRw printItemTableRw = ((IPrintItemTable)printItem).GetWritable();
                    printItemTableRw.Scale(o, @as);
                    IPrintItemBase item = e.Set(printItemTableRw);
                }
                else if (printItem is IPrintItemText)
                {
                    IPrintItemTextRw printItemTextRw = ((IPrintItemText)printItem).GetWritable();
                    printItemTextRw.Scale(o, @as);
                    IPrintItemBase vm = e.Set(printItemTextRw);
                }
            }
        }

        /// <summary>
        /// Owner window for the option dialogs. Only the constructor sets it.
        /// </summary>
        public Window Parent
        {
            get
            {
                return this.parent;
            }
            private set
            {
                this.parent = value;
            }
        }

        /// <summary>
        /// Cancels the status poll token and drops printSettings, the preview and interProcessData.
        /// Clearing PreviewDocument through its property also notifies the view.
        /// </summary>
        public override void Cleanup()
        {
            this.cancellationTokenSource.Cancel();
            if (this.cancellationTokenSource != null)
            {
                this.cancellationTokenSource.Dispose();
            }
            this.printSettings = null;
            this.PreviewDocument = null;
            this.interProcessData = null;
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Dispose does the same work as Cleanup.
        /// </summary>
        public void Dispose()
        {
            this.Cleanup();
        }

        /// <summary>
        /// Order matters. printSettings must exist before InitializePrinter sets its queue. The
        /// status poll starts once the printer is known. LoadLayout must run before the fabric
        /// piece and graphic loads, because they read defaultLayout.
        /// </summary>
        public void Initialize()
        {
            // The active shape is the global status's top-level presenter, taken as IShapeData.
            IShapeData currentShapeData = Lanvemex.DependencyInjectionFactory.GetInstance<IGlobalStatus>().TopLevelDataPresenter as IShapeData;
            this.shapeData = Lanvemex.Components.ViewModelFactory.ViewModel.Factory.GetShapeDataViewModel(currentShapeData);
            PrintingManager settings = new PrintingManager();
            settings.ShapeDataViewModel = this.shapeData;
            this.printSettings = settings;
            this.InitializePrinter();
            Task task = Task.Factory.StartNew(new Action<object>(this.PollPrinterStatus), this.cancellationTokenSource.Token);
            if (this.printMode == PrintMode.PrintPreview)
            {
                this.LoadLayout();
                // Print preview prints the shape size marked current; the layout editors leave
                // PrintingShapeSize unset.
                this.printSettings.PrintingShapeSize = this.shapeData.Items.FirstOrDefault(new Func<IShapeSizeItemViewModel, bool>(this.IsActiveShapeSize));
                this.LoadFabricPieces();
                this.LoadGraphicItems();
                this.LoadTableKindItems();
            }
            else if (this.printMode == PrintMode.DefaultLayout)
            {
                this.LoadLayout();
                this.LoadFabricPieces();
                this.LoadGraphicItems();
            }
            else if (this.printMode == PrintMode.CustomerLayout)
            {
                this.LoadLayout();
            }
            this.RefreshPreview();
        }

        internal bool IsModified
        {
            get
            {
                // Only a change in the auto-fit tables state counts as modified. SaveProperties
                // resets it.
                if (this.printSettings != null)
                {
                    return this.printSettings.IsAutoFitTablesChanged;
                }
                return false;
            }
        }

        public bool IsPrintingMeasurement
        {
            get
            {
                return this.printSettings.IsPrintMeasurement;
            }
            set
            {
                // The value is written both to printSettings and to the layout's
                // IsMeasurementView, so LoadGraphicItems restores it next time.
                if (this.printSettings.IsPrintMeasurement != value)
                {
                    this.printSettings.IsPrintMeasurement = value;
                    this.defaultLayout.IsMeasurementView = value;
                    base.OnPropertyChanged("CanPrintingMeasurement");
                    this.RefreshPreview();
                }
            }
        }

        public bool IsPrintingEditMode
        {
            get
            {
                return this.printSettings.IsPrintEditMode;
            }
            set
            {
                // A change re-raises CanPrintingTrueScaling, which needs edit mode off, and
                // rebuilds the preview. CanPrint blocks printing while edit mode is on.
                if (this.printSettings.IsPrintEditMode != value)
                {
                    this.printSettings.IsPrintEditMode = value;
                    this.RaiseCanPrintingTrueScalingChanged();
                    base.OnPropertyChanged("CanPrintingIntendedAssociation");
                    this.RefreshPreview();
                }
            }
        }

        public bool CanPrintingEditMode
        {
            get
            {
                return this.canPrintingEditMode;
            }
            set
            {
                // Also drives TrueScalingActiveVisibility: Visible while edit mode is allowed,
                // Hidden otherwise.
                if (this.canPrintingEditMode != value)
                {
                    this.canPrintingEditMode = value;
                    base.OnPropertyChanged("CanPrintingIntendedAssociation");
                    base.OnPropertyChanged(() => this.CanPrintingTrueScaling);
                    base.OnPropertyChanged(() => this.TrueScalingActiveVisibility);
                }
            }
        }

        public Visibility TrueScalingActiveVisibility
        {
            get
            {
                if (!this.canPrintingEditMode)
                {
                    return Visibility.Hidden;
                }
                return Visibility.Visible;
            }
        }

        public bool IsPrintingTrueScaling
        {
            get
            {
                return this.printSettings.IsPrintTrueScaling;
            }
            set
            {
                // Turning true scaling on clears the four table flags and disallows edit mode.
                // Turning it off allows edit mode and restores the table flags through
                // LoadTableKindItems. Both paths reload the fabric pieces, because the All and
                // Userdefined rows are hidden during true scaling.
                if (this.printSettings.IsPrintTrueScaling != value)
                {
                    this.printSettings.IsPrintTrueScaling = value;
                    if (this.printSettings.IsPrintTrueScaling)
                    {
                        this.CanPrintingEditMode = false;
                        this.printSettings.IsPrintTableMeasurement = false;
                        this.printSettings.IsPrintTableStitchDensity = false;
                        this.printSettings.IsPrintTableYarn = false;
                        this.printSettings.IsPrintTableKnittingRange = false;
                    }
                    else
                    {
                        this.CanPrintingEditMode = true;
                        this.LoadTableKindItems();
                    }
                    this.LoadFabricPieces();
                    base.OnPropertyChanged("IsPrintingIntendedAssociation");
                    this.RefreshPreview();
                }
            }
        }

        public bool CanPrintingTrueScaling
        {
            get
            {
                // True only when edit mode is off and exactly one fabric piece is selected.
                // Otherwise the getter also allows edit mode and turns true scaling off before it
                // returns false, so reading this property can change state.
                if (!this.IsPrintingEditMode)
                {
                    if (this.printSettings.PrintingFabricPieces.Count<ITableItemFabricPieceViewModel>() == 1)
                    {
                        return true;
                    }
                }
                this.CanPrintingEditMode = true;
                this.IsPrintingTrueScaling = false;
                return false;
            }
        }

        public void RaiseCanPrintingTrueScalingChanged()
        {
            base.OnPropertyChanged(() => this.CanPrintingTrueScaling);
        }

        public IDocumentPaginatorSource PreviewDocument
        {
            get
            {
                return this.previewDocument;
            }
            set
            {
                this.previewDocument = value;
                base.OnPropertyChanged("PreviewDocument");
                // DocumentViewer is raised only for a non-null document.
                if (value != null)
                {
                    base.OnPropertyChanged(() => this.DocumentViewer);
                }
            }
        }

        public FrameworkElement DocumentViewer
        {
            get
            {
                // A new viewer is created on each read. Ctrl+F is bound to NotACommand, which
                // takes the gesture away from the viewer's built-in find.
                if (this.previewDocument == null)
                {
                    return null;
                }
                PrintDocumentViewer documentViewer = new PrintDocumentViewer();
                documentViewer.Document = this.PreviewDocument;
                int index = documentViewer.InputBindings.Add(new KeyBinding(ApplicationCommands.NotACommand, new KeyGesture(Key.F, ModifierKeys.Control)));
                return documentViewer;
            }
        }

        /// <summary>
        /// Gives "&lt;paper&gt;_&lt;orientation&gt;.phxdl", for example "A4_0.phxdl" when the paper
        /// text is A4 and the orientation is portrait. It throws when no queue exists.
        /// </summary>
        public string CurrentCustomerLayoutFileName
        {
            get
            {
                return this.GetLayoutFileName(this.printSettings.PrintTicket.PageMediaSize, this.SelectedPaperOrientation);
            }
        }

        public short Copies
        {
            get
            {
                // An unset copy count reads as 1, and the count is cast to short.
                return (short)this.printSettings.PrintTicket.CopyCount.GetValueOrDefault(1);
            }
            set
            {
                if (this.printSettings.PrintTicket.CopyCount != value)
                {
                    this.printSettings.PrintTicket.CopyCount = value;
                    base.OnPropertyChanged("Copies");
                }
            }
        }

        /// <summary>
        /// The pending-import file is the layout name with a second .phxdl, for example
        /// "A4_0.phxdl.phxdl". Its presence marks an unsaved import.
        /// </summary>
        private string CurrentCustomerLayoutImportFileName
        {
            get
            {
                return this.CurrentCustomerLayoutFileName + ".phxdl";
            }
        }

        private bool IsImported
        {
            get
            {
                return File.Exists(PrintLayoutPaths.CustomerLayoutDirectory + this.CurrentCustomerLayoutImportFileName);
            }
        }

        public void Handle(PrintingUpdateMessage message)
        {
            // Every PrintingUpdateMessage rebuilds the preview, whatever it contains.
            this.RefreshPreview();
        }

        public void OnClosing(System.ComponentModel.CancelEventArgs d)
        {
            // The handler only prompts. d is never set, so it never cancels closing.
            this.AskForUnsavedChanges();
        }

        private void AskForUnsavedChanges()
        {
            // A pending import comes first: Yes saves it, and No deletes the import file and
            // discards it. Without an import, a changed auto-fit state prompts, and No leaves the
            // change unsaved.
            if (this.IsImported)
            {
                if (MessageBox.Show(Strings.MessageBox_PrintDialogUnsavedChanges.ToString(), Strings.Caption_Areyousure.ToString(), MessageBoxButton.YesNo, MessageBoxImage.Warning) == MessageBoxResult.Yes)
                {
                    // SaveLayout acts only in CustomerLayout mode.
                    this.SaveLayout();
                    return;
                }
                File.Delete(PrintLayoutPaths.CustomerLayoutDirectory + this.CurrentCustomerLayoutImportFileName);
                return;
            }
            if (this.IsModified)
            {
                if (MessageBox.Show(Strings.MessageBox_PrintDialogUnsavedChanges.ToString(), Strings.Caption_Areyousure.ToString(), MessageBoxButton.YesNo, MessageBoxImage.Warning) == MessageBoxResult.Yes)
                {
                    this.SaveLayout();
                }
            }
        }

        private void ReloadLayout()
        {
            // CustomerLayout and PrintPreview load the layout for the new paper. DefaultLayout
            // mode keeps the one it has.
            if (this.printMode == PrintMode.CustomerLayout)
            {
                this.LoadLayout();
                return;
            }
            if (this.printMode == PrintMode.PrintPreview)
            {
                this.LoadLayout();
            }
        }

        private void SaveLayout()
        {
            // Writes the customer layout under the current file name, resets the modified state
            // and deletes the pending import file, so IsImported becomes false.
            if (this.printMode == PrintMode.CustomerLayout)
            {
                bool saved = this.customerLayout.SaveFile(PrintLayoutPaths.CustomerLayoutDirectory + this.CurrentCustomerLayoutFileName);
                this.SaveProperties();
                if (File.Exists(PrintLayoutPaths.CustomerLayoutDirectory + this.CurrentCustomerLayoutImportFileName))
                {
                    File.Delete(PrintLayoutPaths.CustomerLayoutDirectory + this.CurrentCustomerLayoutImportFileName);
                }
            }
        }

        private void SaveProperties()
        {
            this.printSettings.ResetIsAutoFitTablesChanged();
        }

        private bool CanPrint(object d)
        {
            // Printing needs a built preview with at least one page, and edit mode must be off.
            if (this.previewDocument != null)
            {
                if (!this.IsPrintingEditMode)
                {
                    return this.previewDocument.DocumentPaginator.PageCount > 0;
                }
            }
            return false;
        }

        private void Print()
        {
            // Leaving edit mode also rebuilds the preview before the job is sent.
            if (this.IsPrintingEditMode)
            {
                this.IsPrintingEditMode = false;
            }
            Cursor overrideCursor = Mouse.OverrideCursor;
            Mouse.OverrideCursor = Cursors.Wait;
            // The job is sent only when a queue exists, together with the shape's name. The wait
            // cursor is shown meanwhile, and the earlier cursor is put back afterwards.
            if (this.printSettings.PrintQueue != null)
            {
                this.printSettings.SendPrintJob(this.previewDocument.DocumentPaginator, this.shapeData.ShapeData.MetaData.Name);
            }
            Mouse.OverrideCursor = overrideCursor;
        }

        private void ExportLayout()
        {
            // Saves the loaded customer layout to a .phxdl file the user chooses, suggesting the
            // current layout file name and the last used folder. Cancel, or any mode other than
            // CustomerLayout, does nothing.
            if (this.printMode == PrintMode.CustomerLayout)
            {
                CommonSaveFileDialog commonSaveFileDialog = new CommonSaveFileDialog();
                commonSaveFileDialog.Filters.Add(new CommonFileDialogFilter(Strings.Text_HostIntegration_DefinitionsFileName.ToString(), ".phxdl"));
                commonSaveFileDialog.DefaultExtension = ".phxdl";
                commonSaveFileDialog.DefaultFileName = this.CurrentCustomerLayoutFileName;
                commonSaveFileDialog.InitialDirectory = Lanvemex.DependencyInjectionFactory.GetInstance<IInterProcessData>().GetLastDirectory();
                if (commonSaveFileDialog.ShowDialog() == CommonFileDialogResult.Cancel)
                {
                    return;
                }
                bool saved = this.customerLayout.SaveFile(commonSaveFileDialog.FileName);
            }
        }

        /// <summary>
        /// Loads a chosen .phxdl file and, after the user confirms its paper and orientation,
        /// stages it as the pending import file for the current paper. LoadLayout then reads the
        /// import file first, and it stays pending until SaveLayout saves it or
        /// AskForUnsavedChanges discards it.
        /// </summary>
        private void ImportLayout()
        {
            CommonOpenFileDialog openFileDialog = new CommonOpenFileDialog();
            openFileDialog.EnsureFileExists = true;
            openFileDialog.Multiselect = false;
            openFileDialog.EnsurePathExists = true;
            openFileDialog.RestoreDirectory = true;
            openFileDialog.Filters.Add(new CommonFileDialogFilter(Strings.Text_HostIntegration_DefinitionsFileName.ToString(), ".phxdl"));
            openFileDialog.DefaultExtension = ".phxdl";
            openFileDialog.InitialDirectory = Lanvemex.DependencyInjectionFactory.GetInstance<IInterProcessData>().GetLastDirectory();
            if (openFileDialog.ShowDialog() == CommonFileDialogResult.Cancel)
            {
                return;
            }
            string fileName = openFileDialog.FileName;
            ICustomerLayout instance = Lanvemex.DependencyInjectionFactory.GetInstance<ICustomerLayout>();
            // A file that does not load is ignored, with no message.
            if (!instance.LoadFile(fileName))
            {
                return;
            }
            string text = instance.PaperId;
            char[] separator = new char[]
            {
                '_',
                '.'
            };
            // The document name is split on '_' and '.', which matches
            // "<paper>_<orientation>.phxdl". Array[1] is then the orientation digit.
            string[] array = text.Split(separator);
            // For example, "A4_0.phxdl" gives paper "A4" and orientation 0.
            string sourcePaperName = array[0];
            int sourcePaperOrientation = int.Parse(array[1]);
            // The orientation digit indexes PaperOrientations, 0 portrait and 1 landscape, to get
            // the text for the confirmation message.
            string orientationText = this.PaperOrientations.ToList<ImageTextComboBoxItem>()[sourcePaperOrientation].DropDownContent.Text;
            string message = string.Format("{0}" + Environment.NewLine + Environment.NewLine + "{1}, {2}", Strings.MessageBox_HostIntegration_DefinitionsFileImport.ToString(), sourcePaperName, orientationText);
            int currentPaperOrientation = this.SelectedPaperOrientation;
            if (MessageBox.Show(message, Strings.Caption_Areyousure.ToString(), MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.Yes)
            {
                string targetFileName = PrintLayoutPaths.CustomerLayoutDirectory + this.CurrentCustomerLayoutImportFileName;
                // A file for the same paper id is copied as it is. A file for another paper is
                // scaled to the current paper id and saved.
                if (this.customerLayout.PaperId == instance.PaperId)
                {
                    File.Copy(fileName, targetFileName, true);
                }
                else
                {
                    PageMediaSize pageMediaSize = this.printSettings.PrintTicket.PageMediaSize;
                    // The source paper row is found by its display text. An unknown paper stops
                    // the import silently.
                    ImageTextComboBoxItem imageTextComboBoxItem = this.PaperSizes.FirstOrDefault((ImageTextComboBoxItem item) => item.SelectedContent.Text == sourcePaperName);
                    if (imageTextComboBoxItem == null)
                    {
                        return;
                    }
                    PageMediaSize pageMediaSize2 = imageTextComboBoxItem.DropDownContent.HelperObject as PageMediaSize;
                    double resizeX;
                    double resizeY;
                    // The factors are the current size over the source size. Sizes without a width
                    // or height stop the import.
                    if (!PrintPropertiesControlViewModel.TryGetResizeFactors(pageMediaSize, currentPaperOrientation, pageMediaSize2, sourcePaperOrientation, out resizeX, out resizeY))
                    {
                        return;
                    }
                    instance.Scale(this.customerLayout.PaperId, resizeX, resizeY);
                    bool saved = instance.SaveFile(targetFileName);
                }
                this.LoadLayout();
                this.RefreshPreview();
            }
        }

        /// <summary>
        /// Writes the preview document into an XPS package at the chosen path, named after the
        /// shape by default. The file is written only when a print queue exists. Any failure shows
        /// the save error box.
        /// </summary>
        private void SaveToXps()
        {
            CommonSaveFileDialog commonSaveFileDialog = new CommonSaveFileDialog();
            commonSaveFileDialog.DefaultFileName = this.shapeData.ShapeData.MetaData.Name + ".xps";
            commonSaveFileDialog.Filters.Add(new CommonFileDialogFilter("XPS (*.xps)", ".xps"));
            commonSaveFileDialog.DefaultExtension = ".xps";
            if (commonSaveFileDialog.ShowDialog(Application.Current.MainWindow) == CommonFileDialogResult.Cancel)
            {
                return;
            }
            try
            {
                string fileName = commonSaveFileDialog.FileName;
                if (this.printSettings.PrintQueue != null)
                {
                    using (Package package = Package.Open(fileName, FileMode.Create))
                    {
                        using (XpsDocument xpsDocument = new XpsDocument(package, CompressionOption.Normal))
                        {
                            new XpsSerializationManager(new XpsPackagingPolicy(xpsDocument), false).SaveAsXaml(this.previewDocument);
                        }
                    }
                }
            }
            catch
            {
                MessageBoxResult result = MessageBox.Show(Strings.MessageBox_PrintSaveError.ToString(), Strings.MessageBox_Error.ToString(), MessageBoxButton.OK, MessageBoxImage.Hand);
            }
        }

        /// <summary>
        /// Writes the preview as "&lt;shape name&gt;.xps" in the temp folder, replacing any earlier
        /// file there. It then opens the mail send dialog with that file attached, with subject and
        /// text built from the shape name. The result code is not used. Any failure shows the save
        /// error box.
        /// </summary>
        private void SendToMail()
        {
            try
            {
                string text = string.Concat(Path.GetTempPath(), this.shapeData.ShapeData.MetaData.Name, ".xps");
                if (this.printSettings.PrintQueue != null)
                {
                    using (Package package = Package.Open(text, FileMode.Create))
                    {
                        using (XpsDocument xpsDocument = new XpsDocument(package, CompressionOption.Normal))
                        {
                            new XpsSerializationManager(new XpsPackagingPolicy(xpsDocument), false).SaveAsXaml(this.previewDocument);
                        }
                    }
                    PrintPropertiesControlViewModel.MapiMail mail = new PrintPropertiesControlViewModel.MapiMail();
                    mail.AddAttachment(text);
                    int num = mail.SendMailPopup(Strings.Text_EmailTitle.ToString() + this.shapeData.ShapeData.MetaData.Name, Strings.Text_EmailText.ToString() + this.shapeData.ShapeData.MetaData.Name);
                }
            }
            catch
            {
                MessageBoxResult result = MessageBox.Show(Strings.MessageBox_PrintSaveError.ToString(), Strings.MessageBox_Error.ToString(), MessageBoxButton.OK, MessageBoxImage.Hand);
            }
        }

        private void RefreshPreview()
        {
            // Print preview builds from the layout file name, and CustomerLayout from the loaded
            // layout object. DefaultLayout mode builds no preview here.
            if (this.printMode == PrintMode.PrintPreview)
            {
                this.PreviewDocument = this.printSettings.GetPrintDocument(this.CurrentCustomerLayoutFileName);
                return;
            }
            if (this.printMode == PrintMode.CustomerLayout)
            {
                this.PreviewDocument = this.printSettings.GetPrintDocument(this.customerLayout);
            }
        }

        private void LoadLayout()
        {
            // In CustomerLayout mode a new layout object loads the pending import file if one
            // exists, else the saved file, else creates a new layout named after the current file
            // name. In PrintPreview and DefaultLayout modes the shape's default layout for the
            // current paper is used. If none exists, one is created, seeded from the customer file
            // when that loads and otherwise from the file name.
            PrintMode mode = this.printMode;
            if (mode != PrintMode.CustomerLayout)
            {
                if (mode != PrintMode.PrintPreview && mode != PrintMode.DefaultLayout)
                {
                    return;
                }
            }
            else
            {
                this.customerLayout = Lanvemex.DependencyInjectionFactory.GetInstance<ICustomerLayout>();
                if (this.customerLayout.LoadFile(PrintLayoutPaths.CustomerLayoutDirectory + this.CurrentCustomerLayoutImportFileName) || this.customerLayout.LoadFile(PrintLayoutPaths.CustomerLayoutDirectory + this.CurrentCustomerLayoutFileName))
                {
                    return;
                }
                this.customerLayout.Create(this.CurrentCustomerLayoutFileName);
                return;
            }
            this.defaultLayout = this.shapeData.ShapeData.PrintLayouts.FirstOrDefault(new Func<IDefaultLayout, bool>(this.IsCurrentDefaultLayout));
            if (this.defaultLayout == null)
            {
                this.defaultLayout = this.shapeData.ShapeData.CreatePrintLayout();
                ICustomerLayout instance = Lanvemex.DependencyInjectionFactory.GetInstance<ICustomerLayout>();
                if (instance.LoadFile(PrintLayoutPaths.CustomerLayoutDirectory + this.CurrentCustomerLayoutFileName))
                {
                    this.defaultLayout.Create(instance);
                }
                else
                {
                    this.defaultLayout.Create(this.CurrentCustomerLayoutFileName);
                }
            }
        }

        /// <summary>
        /// Orientation -1, given when there is no queue or no orientation, yields a name such as
        /// "A4_-1.phxdl".
        /// </summary>
        private string GetLayoutFileName(PageMediaSize d, int e)
        {
            string text = this.GetPaperName(d);
            return string.Format("{0}_{1}{2}", text, e, ".phxdl");
        }

        /// <summary>
        /// Gives factors of target over source, with d and e as the target paper and orientation
        /// and o and by as the source. For orientation 0 the first factor uses heights and the
        /// second widths; for any other orientation it is the other way round. Example: target
        /// portrait 200 wide and 300 high, source landscape 400 wide and 600 high give 300/400 =
        /// 0.75 and 200/600 ≈ 0.33. Missing sizes give 1.0 and 1.0 and return false.
        /// </summary>
        private static bool TryGetResizeFactors(PageMediaSize d, int e, PageMediaSize o, int by, out double @do, out double @if)
        {
            if (d != null && o != null && d.Width.HasValue && d.Height.HasValue && o.Width.HasValue && o.Height.HasValue)
            {
                double value;
                if (e != 0)
                {
                    value = d.Width.Value;
                }
                else
                {
                    value = d.Height.Value;
                }
                double r1 = value;

                double value2;
                if (e != 0)
                {
                    value2 = d.Height.Value;
                }
                else
                {
                    value2 = d.Width.Value;
                }
                double resizeY = value2;

                double value3;
                if (by != 0)
                {
                    value3 = o.Width.Value;
                }
                else
                {
                    value3 = o.Height.Value;
                }

                double r2 = value3;

                double value4;
                if (by != 0)
                {
                    value4 = o.Height.Value;
                }
                else
                {
                    value4 = o.Width.Value;
                }

                @do = r1 / r2;
                @if = resizeY / value4;
                return true;
            }
            @do = 1.0;
            @if = 1.0;
            return false;
        }

        private bool CanSave(object d)
        {
            // Save is enabled while the auto-fit state has changed or an import file is pending
            // for the current paper.
            if (!this.IsModified)
            {
                return this.IsImported;
            }
            return true;
        }

        private bool IsSelectedPrinter(PopupConfigRowContainerItem d)
        {
            return ((PopupConfigPartTextBlock)d.Parts[1]).Text == this.printerSettings.PrinterName;
        }

        private void CheckPrinterStatus()
        {
            // The status text is rewritten only when the queue status differs from the last one
            // seen.
            if (this.printSettings != null && this.printSettings.PrintQueue != null)
            {
                if (this.printSettings.PrintQueue.QueueStatus != this.printQueueStatus)
                {
                    this.printQueueStatus = this.printSettings.PrintQueue.QueueStatus;
                    this.UpdatePrinterStatusText();
                }
            }
        }

        private bool IsActiveShapeSize(IShapeSizeItemViewModel d)
        {
            return d.IsCurrent;
        }

        private bool IsCurrentDefaultLayout(IDefaultLayout d)
        {
            // A layout belongs to the current paper when its PaperId equals the current layout
            // file name, such as "A4_0.phxdl".
            return d.PaperId == this.CurrentCustomerLayoutFileName;
        }
    }
}

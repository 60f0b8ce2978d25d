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
using Lanvemex.ImageLibrary.Resources;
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
        private ActionCommand printCommand;
        private ActionCommand exportCommand;
        private ActionCommand importCommand;
        private ActionCommand openPrintDefaultLayoutDialogCommand;
        private ActionCommand sendToMailCommand;
        private ActionCommand saveToXpsCommand;
        private ActionCommand saveCommand;
        private readonly ObservableCollection<FabricPieceItem> fabricPieceItems = new ObservableCollection<FabricPieceItem>();
        private FabricPieceItem selectedFabricPieceItem;
        private List<ITableItemFabricPieceViewModel> selectedFabricPieces;
        private List<ITableItemFabricPieceViewModel> userdefinedFabricPieces;
        private readonly ObservableCollection<GraphicItem> graphicItems = new ObservableCollection<GraphicItem>();
        private GraphicItem selectedGraphicItem;
        private readonly ObservableCollection<TableKindItem> tableKindItems = new ObservableCollection<TableKindItem>();
        private TableKindItem selectedTableKindItem;
        private readonly List<PopupConfigRowContainerItem> printers = new List<PopupConfigRowContainerItem>();
        private readonly CancellationTokenSource cancellationTokenSource = new CancellationTokenSource();
        private PrinterSettings printerSettings = new PrinterSettings();
        private PrintQueueStatus printQueueStatus;
        private int selectedPaperIndex;
        private IList<ImageTextComboBoxItem> paperSizes;
        private readonly PrintMode printMode;
        private IInterProcessData interProcessData;
        private IShapeDataViewModel shapeData;
        private PrintSettingsVariant printSettings;
        private IDocumentPaginatorSource previewDocument;
        private ICustomerLayout customerLayout;
        private IDefaultLayout defaultLayout;
        private bool canPrintingEditMode = false;
        private Window parent;

        /// <summary>
        /// Only one reset/apply ribbon command is registered, and which one depends on the mode.
        /// The early returns keep the branches exclusive, so adding code after this block would
        /// only run in Globals and other modes.
        /// </summary>
        internal PrintPropertiesControlViewModel(PrintMode d, Window e)
        {
            interProcessData = Lanvemex.DependencyInjectionFactory.GetInstance<IInterProcessData>();
            // Starts with a one-page range, 1 to 1, on the default printer settings.
            printerSettings.FromPage = 1;
            printerSettings.ToPage = 1;
            printMode = d;
            Parent = e;
            // Subscribes at once, so Handle can call RefreshPreview before Initialize has built
            // printSettings.
            EventAggregator.Subscribe(this);
            if (printMode == PrintMode.CustomerLayouts)
            {
                ActionRibbonCommand actionRibbonCommand = new ActionRibbonCommand(new Action(this.ResetCustomerLayout), new Predicate<object>(this.CanResetCustomerLayout), false);
                actionRibbonCommand.Text = Strings.Text_Send.ToString();
                RibbonCommands.ResetCustomerLayoutCommand = actionRibbonCommand;
                return;
            }
            if (printMode == PrintMode.Projects)
            {
                ActionRibbonCommand actionRibbonCommand2 = new ActionRibbonCommand(new Action(this.ResetToDefaultLayout), new Predicate<object>(this.CanResetToDefaultLayout), false);
                actionRibbonCommand2.Text = Strings.Text_Localize.ToString();
                RibbonCommands.ResetProjectLayoutCommand = actionRibbonCommand2;
                return;
            }
            if (printMode == PrintMode.Globals)
            {
                ActionRibbonCommand actionRibbonCommand3 = new ActionRibbonCommand(new Action(this.ApplyDefaultLayout), new Predicate<object>(this.HasChangedLayouts), false);
                actionRibbonCommand3.Text = Strings.Text_Localize.ToString();
                RibbonCommands.ApplyDefaultLayoutCommand = actionRibbonCommand3;
            }
        }

        /// <summary>
        /// Commands are created lazily on first read. CanExecute predicates are checked through the
        /// ActionCommand implementation.
        /// </summary>
        public ActionCommand SaveCommand
        {
            get
            {
                if (this.saveCommand == null)
                {
                    return this.saveCommand = new ActionCommand(new Action(this.SaveLayout), new Predicate<object>(this.CanSave), false);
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
                    this.printCommand = new ActionCommand(new Action(this.Print), new Predicate<object>(this.CanPrint), false);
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

        /// <summary>
        /// Mail and XPS export share CanPrint, so they need a preview with at least one page and
        /// edit mode turned off.
        /// </summary>
        public ActionCommand SendToMailCommand
        {
            get
            {
                if (this.sendToMailCommand == null)
                {
                    this.sendToMailCommand = new ActionCommand(new Action(this.SendToMail), new Predicate<object>(this.CanPrint), false);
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
                    this.saveToXpsCommand = new ActionCommand(new Action(this.SaveToXps), new Predicate<object>(this.CanPrint), false);
                }
                return this.saveToXpsCommand;
            }
        }

        /// <summary>
        /// After the dialog, the layouts are reloaded, and every shape-size layout whose PaperName
        /// matches a default layout is overwritten from it. This covers every paper, not only the
        /// current one.
        /// </summary>
        private void OpenDefaultLayoutDialog()
        {
            IPrintDefaultLayoutDialog printDefaultLayoutDialog = Lanvemex.DependencyInjectionFactory.GetInstance<IPrintDefaultLayoutDialog>();
            printDefaultLayoutDialog.Owner = Application.Current.MainWindow;
            printDefaultLayoutDialog.ShowDialog();
            this.LoadLayout();
            this.LoadFabricPieces();
            this.LoadGraphicItems();
            foreach (IDefaultLayout current in this.shapeData.PrintLayout.DefaultLayouts)
            {
                foreach (IShapeSizeItemViewModel shapeSize in this.shapeData.ShapeSizes)
                {
                    foreach (IShapeSizeLayout current2 in shapeSize.BindableResources)
                    {
                        if (current2.PaperName == current.PaperName)
                        {
                            current2.FromDefaultLayout(current);
                        }
                    }
                }
            }
            this.RefreshPreview();
        }

        /// <summary>
        /// Reset is offered only when a default file with the same document name exists, because
        /// ResetCustomerLayout copies that file over the customer file.
        /// </summary>
        private bool CanResetCustomerLayout(object d)
        {
            if (this.customerLayout == null)
            {
                return false;
            }
            return File.Exists(PrintLayoutPaths.DefaultLayoutDirectory + this.customerLayout.ActiveDocumentName);
        }

        /// <summary>
        /// Overwrites the customer layout file with the default of the same name. Any unsaved or
        /// imported changes for that paper are discarded.
        /// </summary>
        private void ResetCustomerLayout()
        {
            if (this.customerLayout == null)
            {
                return;
            }
            string fileName = PrintLayoutPaths.CustomerLayoutDirectory + this.customerLayout.ActiveDocumentName;
            File.Copy(PrintLayoutPaths.DefaultLayoutDirectory + this.customerLayout.ActiveDocumentName, fileName, true);
            this.LoadLayout();
            this.RefreshPreview();
        }

        private bool CanResetToDefaultLayout(object d)
        {
            return true;
        }

        /// <summary>
        /// Keeps the user's popup choices across the reset. They are read before
        /// RemoveDefaultLayout because LoadLayout then replaces defaultLayout with a fresh or
        /// file-based one, and the values are written back onto it.
        /// </summary>
        private void ResetToDefaultLayout()
        {
            if (this.shapeData == null)
            {
                return;
            }
            string paperName = this.defaultLayout.PaperName;
            bool popConfigMeasurements = this.defaultLayout.PopConfigMeasurements;
            bool popConfigGrid = this.defaultLayout.PopConfigGrid;
            bool popConfigTableCornerCoordinates = this.defaultLayout.PopConfigTableCornerCoordinates;
            string fabricPieceIds = this.defaultLayout.FabricPieceIds;
            string popConfigGraphicNames = this.defaultLayout.PopConfigGraphicNames;
            string popConfigFabricPieceKeys = this.defaultLayout.PopConfigFabricPieceKeys;
            this.shapeData.PrintLayout.RemoveDefaultLayout(paperName);
            this.LoadLayout();
            this.defaultLayout.PopConfigMeasurements = popConfigMeasurements;
            this.defaultLayout.PopConfigGrid = popConfigGrid;
            this.defaultLayout.PopConfigTableCornerCoordinates = popConfigTableCornerCoordinates;
            this.defaultLayout.FabricPieceIds = fabricPieceIds;
            this.defaultLayout.PopConfigGraphicNames = popConfigGraphicNames;
            this.defaultLayout.PopConfigFabricPieceKeys = popConfigFabricPieceKeys;
            this.RefreshPreview();
        }

        /// <summary>
        /// Counts a layout as changed when any user-defined border, crop-mark or clipping-mask item
        /// exists, or when the physical size differs by more than 1.0 in either direction.
        /// Differences of 1.0 or less are treated as equal.
        /// </summary>
        private bool HasChangedLayouts(object d)
        {
            foreach (IDefaultLayout current in this.shapeData.PrintLayout.DefaultLayouts)
            {
                foreach (IShapeSizeItemViewModel shapeSize in this.shapeData.ShapeSizes)
                {
                    foreach (IShapeSizeLayout current2 in shapeSize.BindableResources)
                    {
                        if (current2.PaperName == current.PaperName)
                        {
                            bool hasBorderItems = current2.BorderItems.Items.Any((IPrintItemBase item) => item.IsUserDefined);
                            bool hasCropMarkItems = current2.CropMarkItems.Items.Any((IPrintItemBase item) => item.IsUserDefined);
                            bool hasClippingMaskItems = current2.ClippingMaskItems.Items.Any((IPrintItemBase item) => item.IsUserDefined);
                            bool widthChanged = Math.Abs(current2.PhysicalWidth - current.PhysicalWidth) > 1.0;
                            bool heightChanged = Math.Abs(current2.PhysicalHeight - current.PhysicalHeight) > 1.0;
                            // The non-short-circuit | is used, so all five flags are already
                            // computed before the test.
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
        /// Removes every shape size's layout for the current paper and orientation, so the preview
        /// falls back to the default layout for that paper.
        /// </summary>
        private void ApplyDefaultLayout()
        {
            string paperId = this.CurrentCustomerLayoutFileName;
            foreach (IShapeSizeItemViewModel shapeSize in this.shapeData.ShapeSizes)
            {
                // ToArray snapshots the matches first, because removing from PrintLayouts while
                // enumerating BindableResources could change the sequence being enumerated.
                IShapeSizeLayout[] layouts = shapeSize.BindableResources.Where((IShapeSizeLayout layout) => layout.PaperName == paperId).ToArray();
                for (int i = 0; i < layouts.Length; i++)
                {
                    IShapeSizeLayout layout = layouts[i];
                    bool removed = shapeSize.PrintLayouts.Remove(layout);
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
        }

        /// <summary>
        /// Builds the fabric piece dropdown and resolves the saved selection into
        /// selectedFabricPieces, which becomes printSettings.FabricPieces.
        /// </summary>
        private void LoadFabricPieces()
        {
            this.fabricPieceItems.Clear();
            List<ITableItemFabricPieceViewModel> list = this.shapeData.FabricPieces.ToList<ITableItemFabricPieceViewModel>();
            // With no pieces, the list stays empty and selectedFabricPieces keeps its previous
            // value, which may be null, before it is assigned to printSettings.
            if (list.Count > 0)
            {
                // All and Userdefined entries are offered only with more than one piece and only
                // when true scaling is off. True scaling therefore leaves only the individual
                // pieces to choose from.
                if (list.Count > 1)
                {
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
                    // FabricPieceIds holds either an ItemKind name or a single piece's display
                    // name. Enum.TryParse also accepts numeric strings, so a stored "0" parses as
                    // FabricPiece.
                    string lastSelectedFabricPiece = this.defaultLayout.FabricPieceIds;
                    FabricPieceItem.ItemKind kind;
                    // When the name parses as FabricPiece, neither case matches, so the selection
                    // variables are left as they were.
                    if (Enum.TryParse(lastSelectedFabricPiece, out kind))
                    {
                        switch (kind)
                        {
                            case FabricPieceItem.ItemKind.All:
                                // Index 0 is the All entry only when true scaling is off.
                                // Otherwise it is the first individual piece, while every piece is
                                // still selected.
                                this.selectedFabricPieceItem = this.fabricPieceItems[0];
                                this.selectedFabricPieces = new List<ITableItemFabricPieceViewModel>();
                                this.selectedFabricPieces.AddRange(this.shapeData.FabricPieces);
                                break;
                            case FabricPieceItem.ItemKind.Userdefined:
                                // Last is the Userdefined entry only when true scaling is off.
                                this.selectedFabricPieceItem = this.fabricPieceItems.Last<FabricPieceItem>();
                                this.selectedFabricPieces = new List<ITableItemFabricPieceViewModel>();
                                // PopConfigFabricPieceKeys is a ';'-separated list of Key16
                                // strings written by SelectFabricPieces. Blank segments and keys
                                // with no matching piece are skipped.
                                string[] array = this.defaultLayout.PopConfigFabricPieceKeys.Split(new char[]
                                {
                                    ';'
                                });
                                for (int i = 0; i < array.Length; i++)
                                {
                                    string key16Str = array[i];
                                    if (!string.IsNullOrWhiteSpace(key16Str))
                                    {
                                        Key16 fabricPieceKey = new Key16(key16Str);
                                        ITableItemFabricPieceViewModel fabricPiece = this.shapeData.FabricPieces.FirstOrDefault((ITableItemFabricPieceViewModel item) => item.FabricPieceKey.Key == fabricPieceKey.Key);
                                        if (fabricPiece != null)
                                        {
                                            this.selectedFabricPieces.Add(fabricPiece);
                                        }
                                    }
                                }
                                // If no stored key matches a current piece, the selection falls
                                // back to the first entry with all pieces selected, so an empty
                                // selection never reaches the print settings.
                                if (!this.selectedFabricPieces.Any<ITableItemFabricPieceViewModel>())
                                {
                                    this.selectedFabricPieceItem = this.fabricPieceItems.First<FabricPieceItem>();
                                    this.selectedFabricPieces = new List<ITableItemFabricPieceViewModel>();
                                    this.selectedFabricPieces.AddRange(this.shapeData.FabricPieces);
                                }
                                break;
                        }
                    }
                    else
                    {
                        // A name that is not an ItemKind is looked up as a piece name. The first
                        // piece with that name wins when names repeat.
                        this.selectedFabricPieceItem = this.fabricPieceItems.FirstOrDefault((FabricPieceItem item) => item.Name == lastSelectedFabricPiece);
                        if (this.selectedFabricPieceItem == null)
                        {
                            this.selectedFabricPieceItem = this.fabricPieceItems[0];
                            this.selectedFabricPieces = new List<ITableItemFabricPieceViewModel>();
                            this.selectedFabricPieces.AddRange(this.shapeData.FabricPieces);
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
                    // A single piece gets only its own entry, with no All or Userdefined, and it
                    // is always selected.
                    this.fabricPieceItems.Add(new FabricPieceItem(FabricPieceItem.ItemKind.FabricPiece, list[0]));
                    this.selectedFabricPieceItem = this.fabricPieceItems[0];
                    this.selectedFabricPieces = new List<ITableItemFabricPieceViewModel>();
                    this.selectedFabricPieces.Add(this.fabricPieceItems[0].FabricPiece);
                }
            }
            this.printSettings.FabricPieces = this.selectedFabricPieces;

            base.OnPropertyChanged(() => this.SelectedFabricPieceItem);
        }

        /// <summary>
        /// Shows the piece picker seeded with the last user-defined choice. On OK, both the active
        /// and the user-defined lists take the result, and the keys are stored in the layout.
        /// Cancel leaves everything unchanged.
        /// </summary>
        private bool SelectFabricPieces()
        {
            FabricPieceSelectWindow window = new FabricPieceSelectWindow();
            FabricPieceSelectViewModel viewModel = (FabricPieceSelectViewModel)window.DataContext;
            // Without an earlier selection, all pieces start selected, and the user-defined list
            // is seeded from them.
            if (this.selectedFabricPieces == null)
            {
                this.selectedFabricPieces = new List<ITableItemFabricPieceViewModel>();
                this.selectedFabricPieces.AddRange(this.shapeData.FabricPieces);
            }
            if (this.userdefinedFabricPieces == null)
            {
                this.userdefinedFabricPieces = new List<ITableItemFabricPieceViewModel>();
                this.userdefinedFabricPieces.AddRange(this.selectedFabricPieces);
            }
            viewModel.InitializeWindow(this.shapeData.FabricPieces, this.userdefinedFabricPieces);
            window.Owner = this.Parent;
            if (window.ShowDialog() == DialogExitState.OK)
            {
                this.selectedFabricPieces.Clear();
                this.selectedFabricPieces.AddRange(viewModel.SelectedFabricPieces);
                this.userdefinedFabricPieces.Clear();
                this.userdefinedFabricPieces.AddRange(viewModel.SelectedFabricPieces);
                this.defaultLayout.PopConfigFabricPieceKeys = string.Join(";", this.selectedFabricPieces.Select((ITableItemFabricPieceViewModel i) => i.FabricPieceKey).ToArray());
                window.Close();
                return true;
            }
            window.Close();
            return false;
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
        }

        /// <summary>
        /// Opens the graphic settings only when Userdefined is picked while the stored choice is
        /// still Measurements. A repeat Userdefined pick does not reopen the dialog.
        /// </summary>
        public void ComboBoxGraphicsDropDownClosed(object sender, EventArgs e)
        {
            if (this.selectedGraphicItem.Kind == GraphicItem.GraphicKind.Userdefined && this.defaultLayout.PopConfigGraphicNames == GraphicItem.GraphicKind.Measurements.ToString())
            {
                if (this.EditGraphicSettings())
                {
                    this.RefreshPreview();
                }
            }
        }

        /// <summary>
        /// An unparsable PopConfigGraphicNames falls back to Measurements. Only Userdefined takes
        /// measurement, grid and corner flags from the layout. The other kinds force measurements
        /// on and the rest off.
        /// </summary>
        private void LoadGraphicItems()
        {
            this.graphicItems.Clear();
            this.graphicItems.Add(new GraphicItem(GraphicItem.GraphicKind.Measurements));
            this.graphicItems.Add(new GraphicItem(GraphicItem.GraphicKind.Userdefined));
            GraphicItem.GraphicKind kind;
            if (!Enum.TryParse(this.defaultLayout.PopConfigGraphicNames, out kind))
            {
                kind = GraphicItem.GraphicKind.Measurements;
            }
            // First cannot throw, since both kinds were just added.
            this.selectedGraphicItem = this.graphicItems.First((GraphicItem row) => row.Kind == kind);
            switch (kind)
            {
                case GraphicItem.GraphicKind.Userdefined:
                    this.printSettings.PrintMeasurements = this.defaultLayout.PopConfigMeasurements;
                    this.printSettings.PrintGrid = this.defaultLayout.PopConfigGrid;
                    this.printSettings.PrintCornerCoordinates = this.defaultLayout.PopConfigTableCornerCoordinates;
                    break;
                default:
                    this.printSettings.PrintMeasurements = true;
                    this.printSettings.PrintGrid = false;
                    this.printSettings.PrintCornerCoordinates = false;
                    break;
            }
            // Runs for every graphic kind.
            this.printSettings.IsPrintingMeasurement = this.defaultLayout.PopConfigSubset;
            base.OnPropertyChanged(() => this.SelectedGraphicItem);
        }

        /// <summary>
        /// The three checkboxes are seeded from the layout. On OK, they go to the print settings
        /// and back to the layout. Cancel changes nothing.
        /// </summary>
        private bool EditGraphicSettings()
        {
            PrintGraphicSettingsWindow window = new PrintGraphicSettingsWindow();
            PrintGraphicSettingsViewModel viewModel = (PrintGraphicSettingsViewModel)window.DataContext;
            viewModel.IsMeasurementChecked = this.defaultLayout.PopConfigMeasurements;
            viewModel.IsGridChecked = this.defaultLayout.PopConfigGrid;
            viewModel.IsMaskChecked = this.defaultLayout.PopConfigTableCornerCoordinates;
            window.Owner = this.Parent;
            if (window.ShowDialog() == DialogExitState.OK)
            {
                this.printSettings.PrintMeasurements = viewModel.IsMeasurementChecked;
                this.printSettings.PrintGrid = viewModel.IsGridChecked;
                this.printSettings.PrintCornerCoordinates = viewModel.IsMaskChecked;
                this.defaultLayout.PopConfigMeasurements = this.printSettings.PrintMeasurements;
                this.defaultLayout.PopConfigGrid = this.printSettings.PrintGrid;
                this.defaultLayout.PopConfigTableCornerCoordinates = this.printSettings.PrintCornerCoordinates;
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
        /// Like the graphics dropdown, but it compares against the interprocess setting. The dialog
        /// opens only when Userdefined replaces a stored Measurement.
        /// </summary>
        public void ComboBoxTablesDropDownClosed(object sender, EventArgs e)
        {
            if (this.selectedTableKindItem.Kind == TableKindItem.TableKind.Userdefined && this.interProcessData.PopConfigTableTypeNames == TableKindItem.TableKind.Measurement.ToString())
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
                    // Reselecting Userdefined passes the guard again, so the settings dialog can
                    // reopen. Other kinds are ignored when reselected.
                    if (this.selectedTableKindItem != value || value.Kind == TableKindItem.TableKind.Userdefined)
                    {
                        this.selectedTableKindItem = value;
                        this.OnPropertyChanged("SubsetRewind");
                        // The true-scaling colour and stroke options are cleared on every change.
                        // Only the Userdefined dialog can set them again.
                        this.printSettings.PrintTrueScalingPreferColor = false;
                        this.printSettings.PrintTrueScalingStrokeWidth = false;
                        switch (value.Kind)
                        {
                            case TableKindItem.TableKind.Measurement:
                                this.printSettings.IsPrintingTableMeasurement = false;
                                this.printSettings.IsPrintingTableGrid = false;
                                this.printSettings.IsPrintingTableCornerCoordinates = false;
                                this.printSettings.IsPrintingMask = false;
                                break;
                            case TableKindItem.TableKind.StitchDensity:
                                this.printSettings.IsPrintingTableMeasurement = false;
                                this.printSettings.IsPrintingTableGrid = false;
                                this.printSettings.IsPrintingTableCornerCoordinates = false;
                                this.printSettings.IsPrintingMask = false;
                                break;
                            case TableKindItem.TableKind.Yarn:
                                this.printSettings.IsPrintingTableMeasurement = false;
                                this.printSettings.IsPrintingTableGrid = false;
                                this.printSettings.IsPrintingTableCornerCoordinates = false;
                                this.printSettings.IsPrintingMask = false;
                                break;
                            case TableKindItem.TableKind.KnittingRange:
                                this.printSettings.IsPrintingTableMeasurement = false;
                                this.printSettings.IsPrintingTableGrid = false;
                                this.printSettings.IsPrintingTableCornerCoordinates = false;
                                this.printSettings.IsPrintingMask = false;
                                break;
                            case TableKindItem.TableKind.None:
                                this.printSettings.IsPrintingTableMeasurement = false;
                                this.printSettings.IsPrintingTableGrid = false;
                                this.printSettings.IsPrintingTableCornerCoordinates = false;
                                this.printSettings.IsPrintingMask = false;
                                break;
                            case TableKindItem.TableKind.All:
                                this.printSettings.IsPrintingTableMeasurement = false;
                                this.printSettings.IsPrintingTableGrid = false;
                                this.printSettings.IsPrintingTableCornerCoordinates = false;
                                this.printSettings.IsPrintingMask = false;
                                break;
                            case TableKindItem.TableKind.Userdefined:
                                // The dialog opens when leaving another kind for Userdefined. Its
                                // result, including a cancel, is not checked, and the preview
                                // refreshes regardless.
                                if (this.interProcessData.PopConfigTableTypeNames != TableKindItem.TableKind.Userdefined.ToString())
                                {
                                    bool confirmed = this.EditTableSettings();
                                }
                                break;
                        }
                        // Stored as the enum name and read back by LoadTableKindItems through
                        // Enum.TryParse.
                        this.interProcessData.PopConfigTableTypeNames = value.Kind.ToString();
                        this.RefreshPreview();
                    }
                }
            }
        }

        /// <summary>
        /// Only None, Measurement and StitchDensity are offered. A stored kind that is not in the
        /// list selects None but still applies that kind's flags.
        /// </summary>
        private void LoadTableKindItems()
        {
            this.tableKindItems.Clear();
            this.tableKindItems.Add(new TableKindItem(TableKindItem.TableKind.None, (Lanvemex.Components.Data.PatternData.Tables.ITable)null));
            this.tableKindItems.Add(new TableKindItem(TableKindItem.TableKind.Measurement, (Lanvemex.Components.Data.PatternData.Tables.ITable)null));
            this.tableKindItems.Add(new TableKindItem(TableKindItem.TableKind.StitchDensity, (Lanvemex.Components.Data.PatternData.Tables.ITable)null));
            this.printSettings.PrintTrueScalingPreferColor = false;
            this.printSettings.PrintTrueScalingStrokeWidth = false;
            TableKindItem.TableKind kind;
            // An empty or unparsable name selects index 1, Measurement, with all table flags off.
            if (Enum.TryParse(this.interProcessData.PopConfigTableTypeNames, out kind))
            {
                this.selectedTableKindItem = this.tableKindItems.FirstOrDefault((TableKindItem rw) => rw.Kind == kind);
                if (this.selectedTableKindItem == null)
                {
                    this.selectedTableKindItem = this.tableKindItems[0];
                }
                switch (kind)
                {
                    case TableKindItem.TableKind.Measurement:
                        this.printSettings.IsPrintingTableMeasurement = false;
                        this.printSettings.IsPrintingTableGrid = false;
                        this.printSettings.IsPrintingTableCornerCoordinates = false;
                        this.printSettings.IsPrintingMask = false;
                        break;
                    case TableKindItem.TableKind.StitchDensity:
                        this.printSettings.IsPrintingTableMeasurement = false;
                        this.printSettings.IsPrintingTableGrid = false;
                        this.printSettings.IsPrintingTableCornerCoordinates = false;
                        this.printSettings.IsPrintingMask = false;
                        break;
                    case TableKindItem.TableKind.Yarn:
                        this.printSettings.IsPrintingTableMeasurement = false;
                        this.printSettings.IsPrintingTableGrid = false;
                        this.printSettings.IsPrintingTableCornerCoordinates = false;
                        this.printSettings.IsPrintingMask = false;
                        break;
                    case TableKindItem.TableKind.KnittingRange:
                        this.printSettings.IsPrintingTableMeasurement = false;
                        this.printSettings.IsPrintingTableGrid = false;
                        this.printSettings.IsPrintingTableCornerCoordinates = false;
                        this.printSettings.IsPrintingMask = false;
                        break;
                    case TableKindItem.TableKind.None:
                        this.printSettings.IsPrintingTableMeasurement = false;
                        this.printSettings.IsPrintingTableGrid = false;
                        this.printSettings.IsPrintingTableCornerCoordinates = false;
                        this.printSettings.IsPrintingMask = false;
                        break;
                    case TableKindItem.TableKind.All:
                        this.printSettings.IsPrintingTableMeasurement = false;
                        this.printSettings.IsPrintingTableGrid = false;
                        this.printSettings.IsPrintingTableCornerCoordinates = false;
                        this.printSettings.IsPrintingMask = false;
                        break;
                    // Only Userdefined restores the saved table options. Every other kind prints
                    // the table without extras.
                    case TableKindItem.TableKind.Userdefined:
                        this.printSettings.IsPrintingTableMeasurement = this.interProcessData.PopConfigMeasurements;
                        this.printSettings.PrintTrueScalingPreferColor = this.interProcessData.PopConfigTrueScalingPreferColor;
                        this.printSettings.PrintTrueScalingStrokeWidth = this.interProcessData.PopConfigTrueScalingStrokeWidth;
                        this.printSettings.IsPrintingTableGrid = this.interProcessData.PopConfigGrid;
                        this.printSettings.IsPrintingTableCornerCoordinates = this.interProcessData.PopConfigTableCornerCoordinates;
                        this.printSettings.IsPrintingMask = this.interProcessData.PopConfigMask;
                        break;
                }
            }
            else
            {
                this.selectedTableKindItem = this.tableKindItems[1];
                this.printSettings.IsPrintingTableMeasurement = false;
                this.printSettings.IsPrintingTableGrid = false;
                this.printSettings.IsPrintingTableCornerCoordinates = false;
                this.printSettings.IsPrintingMask = false;
            }
            base.OnPropertyChanged(() => this.SelectedTableKindItem);
        }

        /// <summary>
        /// Seeds the dialog from the interprocess settings. On OK, the result goes to printSettings
        /// and back to interProcessData so it persists. Cancel leaves both untouched.
        /// </summary>
        private bool EditTableSettings()
        {
            PrintTableSettingsWindow window = new PrintTableSettingsWindow();
            PrintTableSettingsViewModel configs = (PrintTableSettingsViewModel)window.DataContext;
            configs.IsMeasurementChecked = this.interProcessData.PopConfigMeasurements;
            configs.IsPreferColorChecked = this.interProcessData.PopConfigTrueScalingPreferColor;
            configs.IsStrokeWidthChecked = this.interProcessData.PopConfigTrueScalingStrokeWidth;
            configs.IsGridChecked = this.interProcessData.PopConfigGrid;
            configs.IsMaskChecked = this.interProcessData.PopConfigMask;
            configs.IsCornerCoordinatesChecked = this.interProcessData.PopConfigTableCornerCoordinates;
            window.Owner = this.Parent;
            if (window.ShowDialog() == DialogExitState.OK)
            {
                this.printSettings.IsPrintingTableMeasurement = configs.IsMeasurementChecked;
                this.printSettings.PrintTrueScalingPreferColor = configs.IsPreferColorChecked;
                this.printSettings.PrintTrueScalingStrokeWidth = configs.IsStrokeWidthChecked;
                this.printSettings.IsPrintingTableGrid = configs.IsGridChecked;
                this.printSettings.IsPrintingTableCornerCoordinates = configs.IsCornerCoordinatesChecked;
                this.printSettings.IsPrintingMask = configs.IsMaskChecked;
                this.interProcessData.PopConfigMeasurements = this.printSettings.IsPrintingTableMeasurement;
                this.interProcessData.PopConfigTrueScalingPreferColor = this.printSettings.PrintTrueScalingPreferColor;
                this.interProcessData.PopConfigTrueScalingStrokeWidth = this.printSettings.PrintTrueScalingStrokeWidth;
                this.interProcessData.PopConfigGrid = this.printSettings.IsPrintingTableGrid;
                this.interProcessData.PopConfigTableCornerCoordinates = this.printSettings.IsPrintingTableCornerCoordinates;
                this.interProcessData.PopConfigMask = this.printSettings.IsPrintingMask;
                window.Close();
                return true;
            }
            window.Close();
            return false;
        }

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

        /// <summary>
        /// The list is built once from the installed printers and then cached. Printers added later
        /// do not appear. Every row's status text uses the current queue's PrinterStatus, not each
        /// printer's own status.
        /// </summary>
        public IEnumerable<PopupConfigRowContainerItem> Printers
        {
            get
            {
                if (!this.printers.Any<PopupConfigRowContainerItem>())
                {
                    foreach (object printer in PrinterSettings.InstalledPrinters)
                    {
                        PopupConfigRowContainerItem popupConfigRowContainerItem = new PopupConfigRowContainerItem();
                        popupConfigRowContainerItem.SubRow = new PopupConfigRowContainerItem();
                        PopupConfigPartImage popupConfigPartImage = new PopupConfigPartImage(ImageResourceProvider.GetResource(AppImages.Printer, false));
                        popupConfigRowContainerItem.Parts.Add(popupConfigPartImage);
                        // Parts[1] holds the printer name. IsSelectedPrinter and the
                        // SelectedPrinter setter cast Parts[1] to find it, so the order of parts
                        // must stay fixed.
                        PopupConfigPartTextBlock popupConfigPartTextBlock = new PopupConfigPartTextBlock((string)printer);
                        popupConfigRowContainerItem.Parts.Add(popupConfigPartTextBlock);
                        popupConfigPartImage = new PopupConfigPartImage(ImageResourceProvider.GetResource(AppImages.Status, false));
                        popupConfigRowContainerItem.SubRowParts.Add(popupConfigPartImage);
                        popupConfigPartTextBlock = new PopupConfigPartTextBlock(string.Concat(printer, ": ", this.PrinterStatus));
                        popupConfigRowContainerItem.SubRowParts.Add(popupConfigPartTextBlock);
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
                return this.printers.FirstOrDefault(new Func<PopupConfigRowContainerItem, bool>(this.IsSelectedPrinter));
            }
            // A null value throws. Choosing a new printer replaces printerSettings, which drops
            // Copies and the page range set on the old one.
            set
            {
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
        /// An invalid printer falls back to the first installed printer through the SelectedPrinter
        /// setter, which calls back here. With no printers at all, that setter gets null and
        /// throws.
        /// </summary>
        private void InitializePrinter()
        {
            if (!this.printerSettings.IsValid)
            {
                this.SelectedPrinter = this.Printers.FirstOrDefault<PopupConfigRowContainerItem>();
                return;
            }
            // A name with "(" is split at the last "(". The text before it becomes the print
            // server, and the rest, including any closing ")", becomes the queue name.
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
            // Clears the cache so PaperSizes requeries the new queue's capabilities.
            this.paperSizes = null;
            string papername = string.Empty;
            PageMediaSizeName d;
            // Prefers the stored paper name. When it is missing or not offered by this printer,
            // the queue's default size is used instead.
            if (Enum.TryParse(this.interProcessData.PopConfigPaperSizeName, out d))
            {
                papername = this.GetPaperName(d);
            }
            // PaperSizes is read before the null check on purpose, because reading it builds
            // paperSizes.
            ImageTextComboBoxItem imageTextComboBoxItem = this.PaperSizes.FirstOrDefault((ImageTextComboBoxItem row) => row.Content.Text == papername);
            base.OnPropertyChanged(() => this.PaperSizes);
            if (this.paperSizes == null)
            {
                return;
            }
            if (imageTextComboBoxItem == null)
            {
                papername = this.GetPaperName(this.printSettings.PrintQueue.DefaultPrintTicket.PageMediaSize);
                imageTextComboBoxItem = this.PaperSizes.FirstOrDefault((ImageTextComboBoxItem row) => row.Content.Text == papername);
            }
            if (imageTextComboBoxItem != null)
            {
                PageMediaSize pageMediaSize = (PageMediaSize)imageTextComboBoxItem.Content.Tag;
                this.printSettings.PrintQueue.DefaultPrintTicket.PageMediaSize = pageMediaSize;
                this.selectedPaperIndex = this.paperSizes.IndexOf(imageTextComboBoxItem);
            }
            // A stored orientation above 0 means landscape. 0 or a negative value means portrait.
            this.printSettings.PrintQueue.DefaultPrintTicket.PageOrientation = new PageOrientation?((this.interProcessData.PopConfigPaperOrientation > 0) ? PageOrientation.Landscape : PageOrientation.Portrait);
            base.OnPropertyChanged(() => this.SelectedPaperIndex);
            base.OnPropertyChanged(() => this.SelectedPaperOrientation);
            this.printQueueStatus = ((this.printSettings.PrintQueue != null) ? this.printSettings.PrintQueue.QueueStatus : PrintQueueStatus.None);
            this.UpdatePrinterStatusText();
        }

        /// <summary>
        /// Runs on a pool thread and checks the status about every 500 ms until cancelled.
        /// Cancelling during Wait throws, which is swallowed, and the next pass sees the token and
        /// exits.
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
                    // Dispatcher.CurrentDispatcher here is the pool thread's own dispatcher, not
                    // the UI dispatcher, so CheckPrinterStatus runs on this background thread.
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

        /// <summary>
        /// Built lazily once per queue, with one entry per PageMediaSize the printer reports. The
        /// Tag holds the PageMediaSize, which later code casts back. With no queue, the list is
        /// empty and cached.
        /// </summary>
        public IEnumerable<ImageTextComboBoxItem> PaperSizes
        {
            get
            {
                if (this.printSettings != null && this.paperSizes == null)
                {
                    this.paperSizes = new List<ImageTextComboBoxItem>();
                    if (this.printSettings.PrintQueue == null)
                    {
                        return this.paperSizes;
                    }
                    foreach (PageMediaSize pageMediaSize in this.printSettings.PrintQueue.GetPrintCapabilities(this.printSettings.PrintQueue.DefaultPrintTicket).PageMediaSizeCapability)
                    {
                        ImageTextComboBoxItem item = new ImageTextComboBoxItem();
                        item.Content = new ImageTextComboBoxContent
                        {
                            Text = this.GetPaperName(pageMediaSize),
                            Tag = pageMediaSize
                        };
                        item.DropDownContent = new ImageTextComboBoxContent
                        {
                            Text = this.GetPaperName(pageMediaSize),
                            Tag = pageMediaSize,
                            Image = ImageResourceProvider.GetResource(AppImages.PaperSize, false),
                            AboveLine = 1.0,
                            BelowLine = 1.0,
                            Height = 36.0
                        };
                        this.paperSizes.Add(item);
                    }
                }
                return this.paperSizes;
            }
        }

        /// <summary>
        /// The index is stored before any work, so a prompt or failure inside still leaves it
        /// changed. -1 only records the value.
        /// </summary>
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
                    if (value != -1)
                    {
                        // Asked before the paper changes, so a Yes saves under the old paper's
                        // layout file name.
                        this.AskForUnsavedChanges();
                        // The source id, size and orientation are captured before the ticket
                        // changes, and the target values after. TransferPrintItems needs both to
                        // copy and scale the items.
                        string sourcePaperId = this.CurrentCustomerLayoutFileName;
                        PageMediaSize sourcePageMediaSize = this.printSettings.PrintQueue.DefaultPrintTicket.PageMediaSize;
                        int sourcePaperOrientation = this.SelectedPaperOrientation;
                        PageMediaSize pageMediaSize = (PageMediaSize)this.paperSizes[value].Content.Tag;
                        this.printSettings.PrintQueue.DefaultPrintTicket.PageMediaSize = pageMediaSize;
                        if (pageMediaSize.PageMediaSizeName.HasValue)
                        {
                            this.interProcessData.PopConfigPaperSizeName = pageMediaSize.PageMediaSizeName.Value.ToString();
                        }
                        string targetPaperId = this.CurrentCustomerLayoutFileName;
                        PageMediaSize targetPageMediaSize = this.printSettings.PrintQueue.DefaultPrintTicket.PageMediaSize;
                        int targetPaperOrientation = this.SelectedPaperOrientation;
                        if (this.printMode == PrintMode.Projects)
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

        /// <summary>
        /// A fresh iterator yields new items on every enumeration. Index 0 is portrait and index 1
        /// is landscape, matching SelectedPaperOrientation and the orientation number in layout
        /// file names.
        /// </summary>
        public IEnumerable<ImageTextComboBoxItem> PaperOrientations
        {
            get
            {
                ImageTextComboBoxItem portrait = new ImageTextComboBoxItem();
                ImageTextComboBoxContent portraitContent = new ImageTextComboBoxContent();
                portraitContent.Text = Strings.Text_Portrait.ToString();
                portraitContent.Image = ImageResourceProvider.GetResource(AppImages.Portrait, false);
                portraitContent.AboveLine = 0.0;
                portraitContent.BelowLine = 0.0;
                portraitContent.Height = 16.0;
                portrait.Content = portraitContent;
                ImageTextComboBoxContent portraitDropDownContent = new ImageTextComboBoxContent();
                portraitDropDownContent.Text = Strings.Text_Portrait.ToString();
                portraitDropDownContent.Image = ImageResourceProvider.GetResource(AppImages.PortraitLarge, false);
                portraitDropDownContent.AboveLine = 1.0;
                portraitDropDownContent.BelowLine = 1.0;
                portraitDropDownContent.Height = 36.0;
                portrait.DropDownContent = portraitDropDownContent;
                yield return portrait;

                ImageTextComboBoxItem landscape = new ImageTextComboBoxItem();
                ImageTextComboBoxContent landscapeContent = new ImageTextComboBoxContent();
                landscapeContent.Text = Strings.Text_Landscape.ToString();
                landscapeContent.Image = ImageResourceProvider.GetResource(AppImages.Landscape, false);
                landscapeContent.AboveLine = 0.0;
                landscapeContent.BelowLine = 0.0;
                landscapeContent.Height = 16.0;
                landscape.Content = landscapeContent;
                ImageTextComboBoxContent landscapeDropDownContent = new ImageTextComboBoxContent();
                landscapeDropDownContent.Text = Strings.Text_Landscape.ToString();
                landscapeDropDownContent.Image = ImageResourceProvider.GetResource(AppImages.LandscapeLarge, false);
                landscapeDropDownContent.AboveLine = 1.0;
                landscapeDropDownContent.BelowLine = 1.0;
                landscapeDropDownContent.Height = 36.0;
                landscape.DropDownContent = landscapeDropDownContent;
                yield return landscape;
            }
        }

        /// <summary>
        /// 0 means portrait, 1 means landscape, and -1 means no queue or no orientation in the
        /// ticket. Any non-landscape value, such as reverse portrait, counts as 0.
        /// </summary>
        public int SelectedPaperOrientation
        {
            get
            {
                if (this.printSettings != null && this.printSettings.PrintQueue != null)
                {
                    PageOrientation? pageOrientation = this.printSettings.PrintQueue.DefaultPrintTicket.PageOrientation;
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
            // Any value above 0 means landscape. The raw value is stored, so the next
            // InitializePrinter reads it the same way.
            set
            {
                if (this.printSettings.PrintQueue != null)
                {
                    this.AskForUnsavedChanges();
                    string sourcePaperId = this.CurrentCustomerLayoutFileName;
                    PageMediaSize sourcePageMediaSize = this.printSettings.PrintQueue.DefaultPrintTicket.PageMediaSize;
                    int sourcePaperOrientation = this.SelectedPaperOrientation;
                    this.printSettings.PrintQueue.DefaultPrintTicket.PageOrientation = new PageOrientation?((value > 0) ? PageOrientation.Landscape : PageOrientation.Portrait);
                    this.interProcessData.PopConfigPaperOrientation = value;
                    string targetPaperId = this.CurrentCustomerLayoutFileName;
                    PageMediaSize targetPageMediaSize = this.printSettings.PrintQueue.DefaultPrintTicket.PageMediaSize;
                    int targetPaperOrientation = this.SelectedPaperOrientation;
                    if (this.printMode == PrintMode.Projects)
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
        /// name. A combination of flags not listed above gives a composite name, and a missing
        /// resource makes ToString throw.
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
                    return Strings.ResourceManager.GetObject(this.GetPrinterStatusKey(this.printSettings.PrintQueue.QueueStatus)).ToString();
                }
                return string.Empty;
            }
        }

        private string GetPrinterStatusKey(PrintQueueStatus d)
        {
            return "Backstage_HostIntegration_PrinterStatus" + d;
        }

        /// <summary>
        /// Sizes without a PageMediaSizeName all map to "Custom", so different custom sizes share
        /// one layout file name.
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
        /// The result is part of the layout file names and is compared with paper list text.
        /// Changing these strings breaks the link to existing layout files.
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

        private void UpdatePrinterStatusText()
        {
            if (this.SelectedPrinter != null)
            {
                ((PopupConfigPartTextBlock)this.SelectedPrinter.SubRowParts[1]).Text = string.Concat(this.printerSettings.PrinterName, ": ", this.PrinterStatus);
            }
        }

        /// <summary>
        /// Copies user-defined, non-fixed items from the source paper's layout to the target's,
        /// scaled by the size ratio. Nothing happens when either size lacks dimensions. Shape sizes
        /// with no layout for one of the two papers are skipped.
        /// </summary>
        private void TransferPrintItems(string d, PageMediaSize e, int o, string sourceId, PageMediaSize by, int @do)
        {
            string targetPaperId = d;
            string sourcePaperId = sourceId;
            double resizeX;
            double resizeY;
            if (PrintPropertiesControlViewModel.TryGetResizeFactors(e, o, by, @do, out resizeX, out resizeY))
            {
                foreach (IShapeSizeItemViewModel shapeSize in this.shapeData.ShapeSizes)
                {
                    // Refreshes once when some shape size has no target layout yet. The layout
                    // seems to come from preview generation; the copy loop below skips sizes still
                    // lacking a source or target layout.
                    if (shapeSize.BindableResources.All((IShapeSizeLayout s) => s.PaperName != targetPaperId))
                    {
                        this.RefreshPreview();
                        break;
                    }
                }
                foreach (IShapeSizeItemViewModel shapeSize in this.shapeData.ShapeSizes)
                {
                    IShapeSizeLayout sourceLayout = shapeSize.BindableResources.FirstOrDefault((IShapeSizeLayout s) => s.PaperName == sourcePaperId);
                    IShapeSizeLayout targetLayout = shapeSize.BindableResources.FirstOrDefault((IShapeSizeLayout s) => s.PaperName == targetPaperId);
                    if (sourceLayout != null && targetLayout != null)
                    {
                        IEnumerable<IPrintItemBase> borderItems = sourceLayout.BorderItems.Items.Where((IPrintItemBase item) => item.IsUserDefined && !item.IsFixed);
                        IEnumerable<IPrintItemBase> cropMarkItems = sourceLayout.CropMarkItems.Items.Where((IPrintItemBase item) => item.IsUserDefined && !item.IsFixed);
                        IEnumerable<IPrintItemBase> clippingMaskItems = sourceLayout.ClippingMaskItems.Items.Where((IPrintItemBase item) => item.IsUserDefined && !item.IsFixed);
                        PrintPropertiesControlViewModel.CopyPrintItems(borderItems, targetLayout.BorderItems, resizeX, resizeY);
                        PrintPropertiesControlViewModel.CopyPrintItems(cropMarkItems, targetLayout.CropMarkItems, resizeX, resizeY);
                        PrintPropertiesControlViewModel.CopyPrintItems(clippingMaskItems, targetLayout.ClippingMaskItems, resizeX, resizeY);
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
                    IPrintItemArrowRw printItemArrowRw = ((IPrintItemArrow)printItem).ToRw();
                    printItemArrowRw.ResizePrintItem(o, @as);
                    IPrintItemBase item = e.Add(printItemArrowRw);
                }
                else if (printItem is IPrintItemTable)
                {
                    IPrintItemTableRw printItemTableRw = ((IPrintItemTable)printItem).ToRw();
                    printItemTableRw.ResizePrintItem(o, @as);
                    IPrintItemBase item = e.Add(printItemTableRw);
                }
                else if (printItem is IPrintItemText)
                {
                    IPrintItemTextRw printItemTextRw = ((IPrintItemText)printItem).ToRw();
                    printItemTextRw.ResizePrintItem(o, @as);
                    IPrintItemBase vm = e.Add(printItemTextRw);
                }
            }
        }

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
        /// Cancel stops the poll loop before the token source is disposed. Calling Cleanup twice
        /// throws, because Cancel on a disposed source throws.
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

        public void Dispose()
        {
            this.Cleanup();
        }

        /// <summary>
        /// The order matters: the shape data and print settings must exist before
        /// InitializePrinter. The printer must be set before LoadLayout, which needs the current
        /// paper for file names.
        /// </summary>
        public void Initialize()
        {
            IShapeData currentShapeData = Lanvemex.DependencyInjectionFactory.GetInstance<IGlobalStatus>().CurrentView as IShapeData;
            this.shapeData = ViewModelFactory.Instance.CreateShapeDataViewModel(currentShapeData);
            PrintSettingsVariant settings = new PrintSettingsVariant();
            settings.ShapeData = this.shapeData;
            this.printSettings = settings;
            this.InitializePrinter();
            // Starts the status poll. It ends only when Cleanup cancels the token.
            Task task = Task.Factory.StartNew(new Action<object>(this.PollPrinterStatus), (object)this.cancellationTokenSource.Token);
            if (this.printMode == PrintMode.Projects)
            {
                this.LoadLayout();
                // The active shape size is set after LoadLayout and before the fabric piece and
                // graphic loaders.
                this.printSettings.ActiveShapeSize = this.shapeData.ShapeSizes.FirstOrDefault(new Func<IShapeSizeItemViewModel, bool>(this.IsActiveShapeSize));
                this.LoadFabricPieces();
                this.LoadGraphicItems();
                this.LoadTableKindItems();
            }
            else if (this.printMode == PrintMode.Globals)
            {
                this.LoadLayout();
                this.LoadFabricPieces();
                this.LoadGraphicItems();
            }
            else if (this.printMode == PrintMode.CustomerLayouts)
            {
                this.LoadLayout();
            }
            this.RefreshPreview();
        }

        internal bool IsModified
        {
            get
            {
                if (this.printSettings != null)
                {
                    return this.printSettings.IsModified;
                }
                return false;
            }
        }

        public bool IsPrintingMeasurement
        {
            get
            {
                return this.printSettings.IsPrintingMeasurement;
            }
            set
            {
                if (this.printSettings.IsPrintingMeasurement != value)
                {
                    this.printSettings.IsPrintingMeasurement = value;
                    this.defaultLayout.PopConfigSubset = value;
                    base.OnPropertyChanged("CanPrintingMeasurement");
                    this.RefreshPreview();
                }
            }
        }

        public bool IsPrintingEditMode
        {
            get
            {
                return this.printSettings.IsPrintingEditMode;
            }
            set
            {
                if (this.printSettings.IsPrintingEditMode != value)
                {
                    this.printSettings.IsPrintingEditMode = value;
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
                return this.printSettings.IsPrintingTrueScaling;
            }
            set
            {
                if (this.printSettings.IsPrintingTrueScaling != value)
                {
                    this.printSettings.IsPrintingTrueScaling = value;
                    if (this.printSettings.IsPrintingTrueScaling)
                    {
                        this.CanPrintingEditMode = false;
                        this.printSettings.IsPrintingTableMeasurement = false;
                        this.printSettings.IsPrintingTableGrid = false;
                        this.printSettings.IsPrintingTableCornerCoordinates = false;
                        this.printSettings.IsPrintingMask = false;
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

        /// <summary>
        /// This getter has side effects. When true scaling is not allowed, meaning edit mode is on
        /// or the piece count is not 1, it turns true scaling off and edit mode availability on.
        /// </summary>
        public bool CanPrintingTrueScaling
        {
            get
            {
                if (!this.IsPrintingEditMode)
                {
                    // Throws when FabricPieces was never assigned, which happens with no pieces
                    // and no earlier selection.
                    if (this.printSettings.FabricPieces.Count<ITableItemFabricPieceViewModel>() == 1)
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
                if (value != null)
                {
                    base.OnPropertyChanged(() => this.DocumentViewer);
                }
            }
        }

        /// <summary>
        /// Creates a new viewer on each read. Ctrl+F is bound to NotACommand so it has no effect in
        /// the preview.
        /// </summary>
        public FrameworkElement DocumentViewer
        {
            get
            {
                if (this.previewDocument == null)
                {
                    return null;
                }
                PreviewDocumentViewer documentViewer = new PreviewDocumentViewer();
                documentViewer.Document = this.PreviewDocument;
                int index = documentViewer.InputBindings.Add(new KeyBinding(ApplicationCommands.NotACommand, new KeyGesture(Key.F, ModifierKeys.Control)));
                return documentViewer;
            }
        }

        /// <summary>
        /// Gives "&lt;paper&gt;*&lt;orientation&gt;.phxdl", for example "A4*0.phxdl" when the paper
        /// text is A4 and the orientation is portrait. It throws when no queue exists.
        /// </summary>
        public string CurrentCustomerLayoutFileName
        {
            get
            {
                return this.GetLayoutFileName(this.printSettings.PrintQueue.DefaultPrintTicket.PageMediaSize, this.SelectedPaperOrientation);
            }
        }

        public short Copies
        {
            get
            {
                return this.printerSettings.Copies;
            }
            set
            {
                if (this.printerSettings.Copies != value)
                {
                    this.printerSettings.Copies = value;
                    base.OnPropertyChanged("Copies");
                }
            }
        }

        /// <summary>
        /// The pending-import file is the layout name with a second .phxdl, for example
        /// "A4*0.phxdl.phxdl". Its presence marks an unsaved import.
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
            this.RefreshPreview();
        }

        public void OnClosing(System.ComponentModel.CancelEventArgs d)
        {
            this.AskForUnsavedChanges();
        }

        /// <summary>
        /// An unsaved import always prompts. Yes saves it, and No deletes the pending file. Other
        /// edits prompt only when the settings report a change.
        /// </summary>
        private void AskForUnsavedChanges()
        {
            if (this.IsImported)
            {
                if (MessageBox.Show(Strings.MessageBox_PrintDialogUnsavedChanges.ToString(), Strings.Caption_Areyousure.ToString(), MessageBoxButton.YesNo, MessageBoxImage.Warning) == MessageBoxResult.Yes)
                {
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
            if (this.printMode == PrintMode.CustomerLayouts)
            {
                this.LoadLayout();
                return;
            }
            if (this.printMode == PrintMode.Projects)
            {
                this.LoadLayout();
            }
        }

        /// <summary>
        /// Saves only in CustomerLayouts mode. The pending-import file is removed only after the
        /// layout has been written under the real name.
        /// </summary>
        private void SaveLayout()
        {
            if (this.printMode == PrintMode.CustomerLayouts)
            {
                bool saved = this.customerLayout.SaveLayout(PrintLayoutPaths.CustomerLayoutDirectory + this.CurrentCustomerLayoutFileName);
                this.SaveProperties();
                if (File.Exists(PrintLayoutPaths.CustomerLayoutDirectory + this.CurrentCustomerLayoutImportFileName))
                {
                    File.Delete(PrintLayoutPaths.CustomerLayoutDirectory + this.CurrentCustomerLayoutImportFileName);
                }
            }
        }

        private void SaveProperties()
        {
            this.printSettings.SaveProperties();
        }

        private bool CanPrint(object d)
        {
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
            if (this.IsPrintingEditMode)
            {
                this.IsPrintingEditMode = false;
            }
            // The cursor is restored without a finally, so an exception in Print leaves the wait
            // cursor in place.
            Cursor overrideCursor = Mouse.OverrideCursor;
            Mouse.OverrideCursor = Cursors.Wait;
            if (this.printSettings.PrintQueue != null)
            {
                this.printSettings.Print(this.previewDocument.DocumentPaginator, this.shapeData.Name);
            }
            Mouse.OverrideCursor = overrideCursor;
        }

        private void ExportLayout()
        {
            if (this.printMode == PrintMode.CustomerLayouts)
            {
                CommonSaveFileDialog commonSaveFileDialog = new CommonSaveFileDialog();
                commonSaveFileDialog.Filters.Add(new CommonFileDialogFilter(Strings.Text_HostIntegration_DefinitionsFileName.ToString(), ".phxdl"));
                commonSaveFileDialog.DefaultExtension = ".phxdl";
                commonSaveFileDialog.DefaultFileName = this.CurrentCustomerLayoutFileName;
                commonSaveFileDialog.InitialDirectory = Lanvemex.DependencyInjectionFactory.GetInstance<IInterProcessData>().PrinterConfigLastOpenedDirectory;
                if (commonSaveFileDialog.ShowDialog() == CommonFileDialogResult.Cancel)
                {
                    return;
                }
                bool saved = this.customerLayout.SaveLayout(commonSaveFileDialog.FileName);
            }
        }

        /// <summary>
        /// The imported layout is staged as the pending-import file for the current paper. Unless
        /// the document names match, it is first scaled from its own paper to the current one.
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
            openFileDialog.InitialDirectory = Lanvemex.DependencyInjectionFactory.GetInstance<IInterProcessData>().PrinterConfigLastOpenedDirectory;
            if (openFileDialog.ShowDialog() == CommonFileDialogResult.Cancel)
            {
                return;
            }
            string fileName = openFileDialog.FileName;
            ICustomerLayout instance = Lanvemex.DependencyInjectionFactory.GetInstance<ICustomerLayout>();
            if (!instance.LoadLayout(fileName))
            {
                return;
            }
            string text = instance.ActiveDocumentName;
            char[] separator = new char[]
            {
                '*',
                'x'
            };
            // The document name is split on '*' and 'x', which matches
            // "<paper>*<orientation>.phxdl". Array[1] is then the orientation digit followed by
            // ".ph". A paper name containing 'x' would shift the fields.
            string[] array = text.Split(separator);
            string sourcePaperName = array[0];
            int sourcePaperOrientation = int.Parse(array[1]);
            // The orientation indexes the two-entry orientation list. Anything other than 0 or 1
            // throws.
            string orientationText = this.PaperOrientations.ToList<ImageTextComboBoxItem>()[sourcePaperOrientation].DropDownContent.Text;
            string message = string.Format("{0}" + Environment.NewLine + Environment.NewLine + "{1}, {2}", Strings.MessageBox_HostIntegration_DefinitionsFileImport.ToString(), sourcePaperName, orientationText);
            int currentPaperOrientation = this.SelectedPaperOrientation;
            if (MessageBox.Show(message, Strings.Caption_Areyousure.ToString(), MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.Yes)
            {
                string targetFileName = PrintLayoutPaths.CustomerLayoutDirectory + this.CurrentCustomerLayoutImportFileName;
                if (this.customerLayout.ActiveDocumentName == instance.ActiveDocumentName)
                {
                    File.Copy(fileName, targetFileName, true);
                }
                else
                {
                    PageMediaSize pageMediaSize = this.printSettings.PrintQueue.DefaultPrintTicket.PageMediaSize;
                    // The source paper must be offered by the current printer. Otherwise the
                    // import stops silently after the user confirms.
                    ImageTextComboBoxItem imageTextComboBoxItem = this.PaperSizes.FirstOrDefault((ImageTextComboBoxItem item) => item.Content.Text == sourcePaperName);
                    if (imageTextComboBoxItem == null)
                    {
                        return;
                    }
                    PageMediaSize pageMediaSize2 = imageTextComboBoxItem.DropDownContent.Tag as PageMediaSize;
                    double resizeX;
                    double resizeY;
                    // The current paper is passed as the first size, so the factors scale from the
                    // source paper to the current one.
                    if (!PrintPropertiesControlViewModel.TryGetResizeFactors(pageMediaSize, currentPaperOrientation, pageMediaSize2, sourcePaperOrientation, out resizeX, out resizeY))
                    {
                        return;
                    }
                    instance.ResizeLayout(this.customerLayout.ActiveDocumentName, resizeX, resizeY);
                    bool saved = instance.SaveLayout(targetFileName);
                }
                this.LoadLayout();
                this.RefreshPreview();
            }
        }

        /// <summary>
        /// Writes the preview document as XPS. Failures show a generic save error. Without a print
        /// queue, nothing is written and no message appears.
        /// </summary>
        private void SaveToXps()
        {
            CommonSaveFileDialog commonSaveFileDialog = new CommonSaveFileDialog();
            commonSaveFileDialog.DefaultFileName = this.shapeData.OrderId + ".xps";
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
        /// Saves the XPS to the temp folder as &lt;OrderId&gt;.xps, overwriting any earlier file,
        /// then attaches it. The MAPI result code is ignored.
        /// </summary>
        private void SendToMail()
        {
            try
            {
                string text = string.Concat(Path.GetTempPath(), this.shapeData.OrderId, ".xps");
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
                    int num = mail.SendMailPopup(Strings.Text_EmailTitle.ToString() + this.shapeData.OrderId, Strings.Text_EmailText.ToString() + this.shapeData.OrderId);
                }
            }
            catch
            {
                MessageBoxResult result = MessageBox.Show(Strings.MessageBox_PrintSaveError.ToString(), Strings.MessageBox_Error.ToString(), MessageBoxButton.OK, MessageBoxImage.Hand);
            }
        }

        /// <summary>
        /// Globals mode never refreshes the preview here.
        /// </summary>
        private void RefreshPreview()
        {
            if (this.printMode == PrintMode.Projects)
            {
                this.PreviewDocument = this.printSettings.CreatePreviewDocument(this.CurrentCustomerLayoutFileName);
                return;
            }
            if (this.printMode == PrintMode.CustomerLayouts)
            {
                this.PreviewDocument = this.printSettings.CreatePreviewDocument(this.customerLayout);
            }
        }

        /// <summary>
        /// CustomerLayouts tries the pending-import file first, then the saved file, and otherwise
        /// starts a new layout. Projects and Globals reuse the matching default layout or create
        /// one, filled from the customer file for the same paper when it exists.
        /// </summary>
        private void LoadLayout()
        {
            PrintMode mode = this.printMode;
            if (mode != PrintMode.CustomerLayouts)
            {
                if (mode != PrintMode.Projects && mode != PrintMode.Globals)
                {
                    return;
                }
            }
            else
            {
                this.customerLayout = Lanvemex.DependencyInjectionFactory.GetInstance<ICustomerLayout>();
                if (this.customerLayout.LoadLayout(PrintLayoutPaths.CustomerLayoutDirectory + this.CurrentCustomerLayoutImportFileName) || this.customerLayout.LoadLayout(PrintLayoutPaths.CustomerLayoutDirectory + this.CurrentCustomerLayoutFileName))
                {
                    return;
                }
                this.customerLayout.NewLayout(this.CurrentCustomerLayoutFileName);
                return;
            }
            this.defaultLayout = this.shapeData.PrintLayout.DefaultLayouts.FirstOrDefault(new Func<IDefaultLayout, bool>(this.IsCurrentDefaultLayout));
            if (this.defaultLayout == null)
            {
                this.defaultLayout = this.shapeData.PrintLayout.CreateDefaultLayout();
                ICustomerLayout instance = Lanvemex.DependencyInjectionFactory.GetInstance<ICustomerLayout>();
                if (instance.LoadLayout(PrintLayoutPaths.CustomerLayoutDirectory + this.CurrentCustomerLayoutFileName))
                {
                    this.defaultLayout.CopyMappedPrintItems(instance);
                }
                else
                {
                    this.defaultLayout.PaperName = this.CurrentCustomerLayoutFileName;
                }
            }
        }

        private string GetLayoutFileName(PageMediaSize d, int e)
        {
            string text = this.GetPaperName(d);
            return string.Format("{0}*{1}{2}", text, e, ".phxdl");
        }

        /// <summary>
        /// For orientation 0, the first factor is height over height and the second is width over
        /// width. For a nonzero orientation, the first is width over width and the second is height
        /// over height. Example: target 210x297 and source 297x420 in portrait give 297/420 ≈ 0.707
        /// and 210/297 ≈ 0.707. Missing sizes give 1.0 and 1.0 with a false result.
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

        /// <summary>
        /// Runs on the polling thread. The status text is updated only when the queue status has
        /// changed.
        /// </summary>
        private void CheckPrinterStatus()
        {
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
            return d.MainGuid == this.shapeData.ActiveShapeSizeGuid;
        }

        private bool IsCurrentDefaultLayout(IDefaultLayout d)
        {
            return d.PaperName == this.CurrentCustomerLayoutFileName;
        }
    }
}

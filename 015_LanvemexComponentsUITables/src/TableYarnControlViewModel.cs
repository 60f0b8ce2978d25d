/*
 * A view model for the yarn definition table: it wraps each yarn item in a
 * TableItemYarnWrapperViewModel, defines the grid columns bound to the wrapper's properties, and
 * plugs yarn-specific field copying and a clipboard format into the base copy and paste. It also
 * offers commands that attach a picture to, or detach it from, the selected rows, with pictures
 * stored in the image pool of the current top-level shape data. The constructor order matters: the
 * collection view and commands come first, then wrappers for the existing items, and the column
 * list last.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using System.Windows.Data;
using Lanvemex.Components.Business;
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.Data.PatternData.Tables;
using Lanvemex.Components.Infrastructure;
using Lanvemex.Components.UI.BasicControls.Controls.DataGrid;
using Lanvemex.Components.UI.Tables.Resources;
using Lanvemex.Components.ViewModelFactory;
using Lanvemex.Translation;
using Microsoft.WindowsAPICodePack.Dialogs;
using Clipboard = System.Windows.Forms.Clipboard;

namespace Lanvemex.Components.UI.Tables
{
    [HelpTopic(HelpTopicId.TableControl_YarnDefinition)]
    public class TableYarnControlViewModel : TableBaseControlViewModel<ITableRefYarn, ITableItemRefYarn, ITableItemYarnViewModel, TableItemYarnWrapperViewModel>
    {
        /// <summary>
        /// These values identify the columns. Their declared order is not the display order, which
        /// follows the Add calls in CreateColumns (Key, TwistedThreadBrush, YarnNumber,
        /// Description, and so on).
        /// </summary>
        private enum YarnColumns
        {
            Key,
            Description,
            TwistedThreadBrush,
            YarnNumber,
            QualityUnit,
            Quality,
            ThreadsInYarn,
            Image,
            Vendor,
        }

        public TableYarnControlViewModel(ITableYarnViewModel tableBaseViewModel)
            : base(tableBaseViewModel)
        {
            ListCollectionView = new ListCollectionView(InternalItems);
            RemoveImageCommand = new ActionCommand<IList>(OnRemoveImageCommandExecute);
            AddImageCommand = new ActionCommand<IList>(OnAddImageCommandExecute);

            // Sending a synthetic Add event that carries all current items through the same
            // handler used for later changes creates wrappers for the items that already exist.
            this.OnTableBaseItemsChanged(this, new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Add, TableBaseViewModel.Items));

            // Columns are built once, here, so IsKeyColumnShown and IsImagePartVisible are read
            // only at construction. Rights granted or revoked later do not add or remove columns.
            this.CreateColumns();
        }

        public ActionCommand<IList> AddImageCommand { get; }

        private TableDataGridBase _dataGridControl;
        public TableDataGridBase DataGridControl
        {
            get { return _dataGridControl; }
            set
            {
                // Reassigning the same grid does nothing. A different grid gets this view model's
                // PreviewDeleteItems hook.
                if (!Equals(DataGridControl, value))
                {
                    _dataGridControl = value;
                    _dataGridControl.PreviewDeleteItems = PreviewDeleteItems;
                }
            }
        }

        /// <summary>
        /// This is re-evaluated on each read through AccessSecurity, but CreateColumns consults it
        /// only once.
        /// </summary>
        public bool IsImagePartVisible => AccessSecurity.IsRightGranted(SecurityRights.CanSeeImagePart);

        public bool IsKwEnabled => AccessSecurity.IsRightGranted(SecurityRights.CanSeeColorwayPart);

        public ListCollectionView ListCollectionView { get; }

        public ActionCommand<IList> RemoveImageCommand { get; }

        internal sealed override void CreateColumns()
        {
            // The key is read-only, cannot be hidden from the header context menu, and its initial
            // visibility comes from IsKeyColumnShown.
            ColumnsSource.Add(new TextColumnPropertyWrapper(YarnColumns.Key)
            {
                Binding = Property.NameOf(() => DummyItem.ItemViewModel.Key),
                CellProperties = { CanUserEdit = false },
                ColumnProperties = { LocalizedName = "KEY", TranslationToolTipKey = "Key", IsAvailableInHeaderContextMenu = false, IsVisible = IsKeyColumnShown },
            });

            // The twisted-thread column edits through a colour-picker popup, rejects null, and is
            // left out when row content is copied.
            ColumnsSource.Add(new PopupButtonColumnPropertyWrapper(YarnColumns.TwistedThreadBrush)
            {
                Binding = Property.NameOf(() => DummyItem.TwistedThreadBrush),
                CustomDataTemplateRef = PopupButtonResource.TwistedThreadDataTemplate,
                PopupTemplateRef = PopupButtonResource.ColorPickerParameterPopupDataTemplate,
                CanBeNull = false,
                ColumnProperties = { TranslationKey = "Tables_YarnDefinition_Column_TwistedThread", TranslationToolTipKey = "Tables_YarnDefinition_Column_TwistedThread_ToolTip", IsAvailableInHeaderContextMenu = false,  CanCopyContent = false}
            });

            ColumnsSource.Add(new TextColumnPropertyWrapper(YarnColumns.YarnNumber)
            {
                Binding = Property.NameOf(() => DummyItem.ItemViewModel.YarnNumber),
                ColumnProperties = { TranslationKey = "Tables_YarnDefinition_Column_YarnNumber", TranslationToolTipKey="Tables_YarnDefinition_Column_YarnNumber_ToolTip" },
            });

            ColumnsSource.Add(new TextColumnPropertyWrapper(YarnColumns.Description)
            {
                Binding = Property.NameOf(() => DummyItem.ItemViewModel.Description),
                ColumnProperties = { TranslationKey= "DescriptionHeaderTables", TranslationToolTipKey= "DescriptionTooltipTables" },
            });

            // This null local is used only inside the lambda, to name the Value member for
            // SelectedValuePath.
            IYarnQualityUnitItemViewModel dummyItem = null;
            // Whether the unit may be left empty follows each row's IsInGlobalStatusRear binding,
            // and the choices come from that row's YarnQualityUnitViewModel.Items.
            ColumnsSource.Add(new ComboBoxColumnPropertyWrapper(YarnColumns.QualityUnit)
            {
                Binding = Property.NameOf(() => DummyItem.ItemViewModel.QualityUnit),
                SelectedValuePath = Property.NameOf(()=>dummyItem.Value),
                CanBeNullBinding = new Binding(Property.NameOf(() => DummyItem.IsInGlobalStatusRear)),
                ComboBoxItemTemplateSelectorRef = ComboBoxSelectorResource.YarnQualityUnitTemplateSelector,
                ItemsSourceBindingPath = Property.NameOf(() => DummyItem.YarnQualityUnitViewModel.Items),
                ColumnProperties = { TranslationKey = "Tables_YarnDefinition_Column_QualityUnity", TranslationToolTipKey = "Tables_YarnDefinition_Column_QualityUnity_ToolTip" },
            });


            // Quality ranges from 1 to 10000 with one decimal and steps of 0.1, for example 12.3
            // going to 12.4.
            ColumnsSource.Add(new NumberColumnPropertyWrapper(YarnColumns.Quality)
            {
                Binding = Property.NameOf(() => DummyItem.ItemViewModel.Quality),
                DecimalPlaces = 1,
                CanBeNull = false,
                MaxValue = 10000,
                MinValue = 1,
                StepSize = .1,
                CellProperties = { HorizontalAlignment = System.Windows.HorizontalAlignment.Right },
                ColumnProperties = { TranslationKey = "Tables_YarnDefinition_Column_YarnQuality", TranslationToolTipKey = "Tables_YarnDefinition_Column_YarnQuality_ToolTip" },
            });

            // Threads per yarn ranges from 1 to 100 and may not be empty.
            ColumnsSource.Add(new NumberColumnPropertyWrapper(YarnColumns.ThreadsInYarn)
            {
                Binding = Property.NameOf(() => DummyItem.ItemViewModel.ThreadsInYarn),
                CanBeNull = false,
                MaxValue = 100,
                MinValue = 1,
                CellProperties = { HorizontalAlignment = System.Windows.HorizontalAlignment.Right },
                ColumnProperties = { TranslationKey = "Tables_YarnDefinition_Column_YarnThreadsNumber", TranslationToolTipKey = "Tables_YarnDefinition_Column_YarnThreadsNumber_ToolTip" },
            });

            // The image column exists only if CanSeeImagePart is granted at construction time.
            if (IsImagePartVisible)
            {
                ColumnsSource.Add(new ImageColumnPropertyWrapper(YarnColumns.Image)
                {
                    Binding = Property.NameOf(() => DummyItem.Image),
                    CellProperties = { CanUserEdit = false },
                    ColumnProperties = { TranslationKey = "Tables_YarnDefinition_Column_Image", TranslationToolTipKey = "Tables_YarnDefinition_Column_Image_ToolTip" },
                });
            }

            ColumnsSource.Add(new TextColumnPropertyWrapper(YarnColumns.Vendor)
            {
                Binding = Property.NameOf(() => DummyItem.ItemViewModel.Vendor),
                ColumnProperties = { TranslationKey= "Tables_YarnDefinition_Column_Vendor", TranslationToolTipKey = "Tables_YarnDefinition_Column_Vendor_ToolTip" },
            });
        }

        /// <summary>
        /// Every shown field except Key is copied, plus ItemColor and ImageKey, so a pasted row
        /// keeps its own key while taking on the clipboard row's data.
        /// </summary>
        protected override void CopyDataItemToItem(ITableItemRefYarn clipboardItem, TableItemYarnWrapperViewModel wrapperItem)
        {
            wrapperItem.ItemViewModel.Description = clipboardItem.Description;
            wrapperItem.ItemViewModel.ItemColor = clipboardItem.ItemColor;
            wrapperItem.ItemViewModel.Quality = clipboardItem.Quality;
            wrapperItem.ItemViewModel.QualityUnit = clipboardItem.QualityUnit;
            wrapperItem.ItemViewModel.ThreadsInYarn = clipboardItem.ThreadsInYarn;
            wrapperItem.ItemViewModel.Vendor = clipboardItem.Vendor;
            wrapperItem.ItemViewModel.YarnNumber = clipboardItem.YarnNumber;
            wrapperItem.ItemViewModel.ImageKey = clipboardItem.ImageKey;
        }

        protected override string GetCopyPasteFormat()
        {
            // This is the clipboard format name used for this table's copied rows.
            return "TableYarnIndex";
        }

        protected override IList<TableItemYarnWrapperViewModel> GetVisibleItems()
        {
            // All wrappers count as visible: the result is a snapshot of InternalItems with no
            // filtering or sorting applied through ListCollectionView.
            return InternalItems.ToList();
        }

        protected override void OnAddItemCommandExecute()
        {
            // No wrapper is created here. The item is created and added through the underlying
            // table view model.
            var newItem = this.TableBaseViewModel.CreateItem();
            this.TableBaseViewModel.AddItem(newItem);
        }

        protected override TableItemYarnWrapperViewModel OnItemAdded(ITableItemYarnViewModel newItem)
        {
            return new TableItemYarnWrapperViewModel(this, newItem);
        }

        protected override void SetParentToItem(TableItemYarnWrapperViewModel newWrapper)
        {
            newWrapper.SetParent(this);
        }

        private void OnAddImageCommandExecute(IList list)
        {
            // Anything in the selection that is not a yarn wrapper is ignored.
            List<TableItemYarnWrapperViewModel> yarnViewModels = list.OfType<TableItemYarnWrapperViewModel>().ToList();
            IShapeData shapeData = DependencyInjectionFactory.GetInstance<IGlobalStatus>().TopLevelDataPresenter as IShapeData;
            // With no IShapeData as the top-level presenter there is no image pool, so the command
            // does nothing.
            if (shapeData != null)
            {
                // One file dialog opens per selected row, so three selected rows can show up to
                // three dialogs in a row.
                foreach (var vm in yarnViewModels)
                {
                    var openFileDialog = new CommonOpenFileDialog
                    {
                        EnsureFileExists = true,
                        EnsurePathExists = true,
                        EnsureValidNames = true,
                        Multiselect = false
                    };
                    openFileDialog.Filters.Add(new CommonFileDialogFilter(TranslationManager.Translation["SingleShapeTypeViewModel_Pictures"].ToString(), ".bmp, .png, .jpg"));
                    // Both the default and the initial folder come from the last directory stored
                    // in the inter-process data.
                    openFileDialog.DefaultDirectory = DependencyInjectionFactory.GetInstance<IInterProcessData>().GetLastDirectory();
                    openFileDialog.InitialDirectory = DependencyInjectionFactory.GetInstance<IInterProcessData>().GetLastDirectory();

                    if (openFileDialog.ShowDialog(System.Windows.Application.Current.MainWindow) != CommonFileDialogResult.Ok)
                    {
                        // Cancelling leaves the remaining rows untouched, while rows handled
                        // earlier keep their new images.
                        return;
                    }

                    // Check that the choosen file has the expected extenstion
                    string extension = System.IO.Path.GetExtension(openFileDialog.FileName.ToLower());
                    // The lowercase extension is checked against PatternImage.SupportedExtensions,
                    // so "Photo.PNG" is tested as ".png". An unsupported file ends the loop for
                    // all remaining rows.
                    if (string.IsNullOrEmpty(extension) || !PatternImage.SupportedExtensions.Contains(extension))
                    {
                        return;
                    }

                    Key16 keyAddedImage;
                    // If the pool refuses the file, the loop stops and this row's ImageKey is left
                    // as it was.
                    if (!shapeData.ImagePool.AddImage(openFileDialog.FileName, out keyAddedImage))
                    {
                        return;
                    }

                    // Only the pool key is stored on the item; the picture data stays in
                    // shapeData.ImagePool.
                    vm.ItemViewModel.ImageKey = keyAddedImage;

                }
            }
        }

        private void OnRemoveImageCommandExecute(IList list)
        {
            
            List<TableItemYarnWrapperViewModel> yarnViewModels = list.OfType<TableItemYarnWrapperViewModel>().ToList();
            foreach (var vm in yarnViewModels)
            {
                // Resetting the key to Key16.Empty detaches the picture from the row. Nothing is
                // removed from the image pool here.
                vm.ItemViewModel.ImageKey = Key16.Empty;
                
            }

        }
    }
}

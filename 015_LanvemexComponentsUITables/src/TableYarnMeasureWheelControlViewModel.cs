/*
 * Table view model for yarn measure wheel items. It shows the shared item list as two filtered
 * views, one for items flagged left and one for items flagged right, and each view has its own set
 * of columns. The constructor builds both views over InternalItems and gets the yarn carrier view
 * model when the data table has a presenter. It then feeds the existing items through the base
 * items-changed handler as one Add, and builds the columns last. Pasting transfers only the
 * correction value. New items are created and added through the underlying table view model, and
 * wrappers are made with this object as their parent.
 */
using Lanvemex.Components.Infrastructure;
using Lanvemex.Components.UI.BasicControls.Controls.DataGrid;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Linq;
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData.Tables;
using System.Windows;
using System.Windows.Data;
using Lanvemex.Components.ViewModelFactory;

namespace Lanvemex.Components.UI.Tables
{
    [HelpTopic(HelpTopicId.TableControl_YarnMeasureWheel)]
    public class TableYarnMeasureWheelControlViewModel : TableBaseControlViewModel<ITableRefYarnMeasureWheel, ITableItemRefYarnMeasureWheel, ITableItemYarnMeasureWheelViewModel, TableItemYarnMeasureWheelWrapperViewModel>
    {
        public TableYarnMeasureWheelControlViewModel(ITableYarnMeasureWheelViewModel tableBaseViewModel) : base(tableBaseViewModel)
        {
            // Both views sit on the same InternalItems and differ only by filter. An item with
            // both IsLeft and IsRight set shows in both grids, and one with neither set shows in
            // none.
            this.LeftListCollectionView = new ListCollectionView(this.InternalItems);
            this.LeftListCollectionView.Filter = this.LeftCollectionFilter;    
            this.RightListCollectionView = new ListCollectionView(this.InternalItems);
            this.RightListCollectionView.Filter = this.RightCollectionFilter;

            // Without a presenter YcViewModel stays null, and wrappers read it in
            // SelectedYcItemViewModel.
            if (this.TableBaseViewModel.DataTable.Presenter != null)
            {
                this.YcViewModel = ViewModel.Factory.GetYcViewModel(TableBaseViewModel.DataTable.Presenter.Tables.TableOf<ITableYc>(TableKind.YarnCarrier), TableBaseViewModel.DataTable.Presenter.Tables);
            }
            // Feeds the items that already exist in the table view model to the base handler as a
            // single Add, so they are handled as if they had just been added.
            OnTableBaseItemsChanged(this,  new NotifyCollectionChangedEventArgs( NotifyCollectionChangedAction.Add, this.TableBaseViewModel.Items));
            // Columns are built after the items and views exist. CreateColumns is sealed, so a
            // subclass cannot change this step.
            CreateColumns();
        }


        public bool IsImagePartVisible
        {
            get
            {
                // The access right is checked again on every read. The value is not cached.
                return AccessSecurity.IsRightGranted(SecurityRights.DataPartEditImagesCatalogs);
            }
        }

        public bool IsKwEnabled
        {
            get
            {
                // Like IsImagePartVisible, this follows a single access right and is checked on
                // every read.
                return AccessSecurity.IsRightGranted(SecurityRights.ColorWorksEditor);
            }
        }

        public ListCollectionView LeftListCollectionView { get; }

        public ListCollectionView RightListCollectionView { get; }

        public IYcViewModel YcViewModel { get; }

        /// <summary>
        /// Column definitions for the left grid. CreateColumns replaces the whole collection at its
        /// end.
        /// </summary>
        public ObservableCollection<NewColumnPropertyWrapper> ColumnsSourcsLeft { get; set; }

        /// <summary>
        /// The right-hand list goes into ColumnsSource and the left-hand list into
        /// ColumnsSourcsLeft. Each column added to the right is mirrored to the left through
        /// LanvemexClone.
        /// </summary>
        internal sealed override void CreateColumns()
        {
            // The left list is filled locally and assigned once at the end, so ColumnsSourcsLeft
            // is never seen half built.
            var leftColumns = new ObservableCollection<NewColumnPropertyWrapper>();

            #region General
            // The key column is read-only, cannot be resized, is missing from the header context
            // menu, and is visible only when IsKeyColumnShown is true.
            this.ColumnsSource.Add(new TextColumnPropertyWrapper(YarnMeasureWheelColumns.Key)
            {
                Binding = Property.NameOf(() => DummyItem.ItemViewModel.Key),
                CellProperties =
                {
                    CanUserEdit = false
                },
                ColumnProperties =
                {
                    IsVisible = this.IsKeyColumnShown,
                    CanUserResize = false,
                    LocalizedName = "KEY",
                    TranslationToolTipKey = "Key",
                    IsAvailableInHeaderContextMenu = false
                }
            });
            // The left grid gets a LanvemexClone of the column just added to the right, instead of
            // the same object.
            leftColumns.Add(ColumnsSource.Last().LanvemexClone());
            // This column binds Key like the first one, but it is right-aligned, sorts by "Key"
            // and is always shown.
            this.ColumnsSource.Add(new TextColumnPropertyWrapper(YarnMeasureWheelColumns.MainIndex) 
            {
                Binding = Property.NameOf(() => DummyItem.ItemViewModel.Key),
                CellProperties =
                {
                    CanUserEdit = false,
                    HorizontalAlignment = HorizontalAlignment.Right
                },
                ColumnProperties =
                {
                    SortMemberPath = "Key",
                    TranslationKey = "Tables_YarnMeasureWheel_Column_MainIndex",
                    TranslationToolTipKey = "Tables_YarnMeasureWheel_Column_MainIndex_ToolTip",
                    IsAvailableInHeaderContextMenu = false
                }
            });
            leftColumns.Add(ColumnsSource.Last().LanvemexClone());
            // Shows the track base position of the carrier row looked up by the wrapper. It is
            // read-only and excluded from copied content.
            this.ColumnsSource.Add(new TextColumnPropertyWrapper(YarnMeasureWheelColumns.Yc)
            {
                Binding = Property.NameOf(() => DummyItem.SelectedYcItemViewModel.TrackBasePosition),
                CellProperties =
                {
                    CanUserEdit = false
                },
                ColumnProperties =
                {
                    CanCopyContent = false,
                    CanUserResize = false,
                    TranslationKey = "Tables_YarnMeasureWheel_Column_YC",
                    TranslationToolTipKey = "Tables_YarnMeasureWheel_Column_YC_ToolTip"
                }
            });
            leftColumns.Add(ColumnsSource.Last().LanvemexClone());
            // Both color columns draw through named data templates instead of a binding. They are
            // read-only and are not copied.
            this.ColumnsSource.Add(new CustomTemplateColumnPropertyWrapper(YarnMeasureWheelColumns.YcColor)
            {
                CustomDataTemplate = "YarnMeasureWheelYcColorColumnDataTemplate",
                CellProperties =
                {
                    CanUserEdit = false
                },
                ColumnProperties =
                {
                    CanCopyContent = false,
                    CanUserResize = false,
                    TranslationToolTipKey = "Tables_YarnMeasureWheel_Column_YCColor_ToolTip"
                }
            });
            leftColumns.Add(ColumnsSource.Last().LanvemexClone());
            this.ColumnsSource.Add(new CustomTemplateColumnPropertyWrapper(YarnMeasureWheelColumns.YcYarnColor)
            {
                CustomDataTemplate = "YarnMeasureWheelYarnColorColumnDataTemplate",
                CellProperties =
                {
                    CanUserEdit = false
                },
                ColumnProperties =
                {
                    CanCopyContent = false,
                    CanUserResize = false,
                    TranslationToolTipKey = "Tables_YarnMeasureWheel_Column_YarnColor_ToolTip"
                }
            });
            leftColumns.Add(ColumnsSource.Last().LanvemexClone());         
            // The only numeric editable column. Values are limited to -99.99 to 99.99 with two
            // decimals and a step of 0.01, and null is not allowed.
            this.ColumnsSource.Add(new NumberColumnPropertyWrapper(YarnMeasureWheelColumns.Correction)
            {
                Binding = Property.NameOf(() => DummyItem.ItemViewModel.Correction),
                DecimalPlaces = 2,
                CanBeNull = false,
                MaxValue = 99.99,
                MinValue = -99.99,
                StepSize = 0.01,
                CellProperties =
                {
                    HorizontalAlignment = HorizontalAlignment.Right
                },
                ColumnProperties =
                {
                    TranslationKey = "Tables_YarnMeasureWheel_Column_CorrectionToRight",
                    TranslationToolTipKey = "Tables_YarnMeasureWheel_Column_CorrectionToRight_ToolTip"
                }
            });
            // The left grid gets its own Correction column, not a clone. It has the same binding
            // and limits but uses the left-direction translation keys, so both grids edit the same
            // Correction value under different headings.
            leftColumns.Add(new NumberColumnPropertyWrapper(YarnMeasureWheelColumns.Correction)
            {
                Binding = Property.NameOf(() => DummyItem.ItemViewModel.Correction),
                DecimalPlaces = 2,
                CanBeNull = false,
                MaxValue = 99.99,
                MinValue = -99.99,
                StepSize = 0.01,
                CellProperties =
                {
                    HorizontalAlignment = HorizontalAlignment.Right
                },
                ColumnProperties =
                {
                    TranslationKey = "Tables_YarnMeasureWheel_Column_CorrectionToLeft",
                    TranslationToolTipKey = "Tables_YarnMeasureWheel_Column_CorrectionToLeft_ToolTip"
                }
            });
            // Description is editable; no CellProperties override is set.
            this.ColumnsSource.Add(new TextColumnPropertyWrapper(YarnMeasureWheelColumns.Description)
            {
                Binding = Property.NameOf(() => DummyItem.ItemViewModel.Description),
                ColumnProperties =
                {
                    TranslationKey = "DescriptionHeaderTables",
                    TranslationToolTipKey = "DescriptionTooltipTables"
                }
            });
            leftColumns.Add(ColumnsSource.Last().LanvemexClone());
            #endregion General

            // Assigned last, after both column lists are complete.
            ColumnsSourcsLeft = leftColumns;
        }

        /// <summary>
        /// Identifiers that the column wrappers above are created with.
        /// </summary>
        private enum YarnMeasureWheelColumns
        {
            Key,
            MainIndex,
            Yc,
            YcColor,
            YcYarnColor,
            YcText,
            Correction,
            Description

        }

        protected override void CopyDataItemToItem(ITableItemRefYarnMeasureWheel clipboardItem, TableItemYarnMeasureWheelWrapperViewModel wrapperItem)
        {
            // Pasting copies only Correction onto the target's data item. The target's key and
            // other fields stay as they were.
            wrapperItem.ItemViewModel.DataItem.Correction = clipboardItem.Correction;
        }

        protected override string GetCopyPasteFormat()
        {
             // Format name under which this table's rows are placed on and read from the
             // clipboard.
             return "TableYarnMeasureWheelIndex";
        }

        protected override IList<TableItemYarnMeasureWheelWrapperViewModel> GetVisibleItems()
        {
            // Returns a new list of all wrapped items, not just those that pass the left or right
            // filter.
            return this.InternalItems.ToList();
        }

        protected override void OnAddItemCommandExecute()
        {
            // The item is created and added through the table view model. No wrapper is built
            // here; OnItemAdded is the method that wraps item view models.
            var newItem = TableBaseViewModel.CreateItem();
            TableBaseViewModel.AddItem(newItem);
        }

        protected override TableItemYarnMeasureWheelWrapperViewModel OnItemAdded(ITableItemYarnMeasureWheelViewModel newItem)
        {
            // The wrapper gets this object as its parent, which its status, sort index and carrier
            // lookup rely on.
            return new TableItemYarnMeasureWheelWrapperViewModel(this, newItem);
        }

        protected override void SetParentToItem(TableItemYarnMeasureWheelWrapperViewModel newWrapper)
        {
            // Wrappers made without the constructor get their parent through this call.
            newWrapper.SetParent(this);
        }

        private bool LeftCollectionFilter(object obj)
        {
            // Objects that are not wheel wrappers are filtered out of the left view.
            var wheelItem = obj as TableItemYarnMeasureWheelWrapperViewModel;
            if (wheelItem is null)
            {
                return false;
            }
            // Membership follows the item's IsLeft flag, read each time the view filters.
            return wheelItem.ItemViewModel.IsLeft;
        }

        private bool RightCollectionFilter(object obj)
        {
            var wheelItem = obj as TableItemYarnMeasureWheelWrapperViewModel;
            if (wheelItem is null)
            {
                return false;
            }
            // Membership follows the item's IsRight flag, independently of IsLeft.
            return wheelItem.ItemViewModel.IsRight;
        }
    }
} 

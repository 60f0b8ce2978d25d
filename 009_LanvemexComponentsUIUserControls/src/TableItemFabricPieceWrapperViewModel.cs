/*
 * Exposes one fabric-piece table item to WPF bindings. Each setter compares the new value with the
 * current one, writes it to the wrapped item inside a TransactionUnit and then calls a
 * StartBusiness overload so the shaping business layer updates the piece. Change events from the
 * item, its start data and its protection rows run the other way: they become property-change
 * notifications or are pushed into lazily created selector and color controllers. The chosen start
 * element decides a row range grouper and a mark table, and StartRowRangeMarks is rebuilt from
 * them. The rowRangeUpdateInProgress flag keeps those rebuilds from writing selections back.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Diagnostics;
using System.Linq;
using System.Windows;
using System.Windows.Data;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using ActiproSoftware.Windows.Extensions;
using Microsoft.Win32;
using Lanvemex.ExtensionMethods;
using Lanvemex.Components.Business;
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.IO.KnittingElements;
using Lanvemex.Components.Data.PatternData;
using Lanvemex.Components.Data.PatternData.Grading;
using Lanvemex.Components.Data.PatternData.KnittingElement;
using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.Data.PatternData.Start;
using Lanvemex.Components.Data.PatternData.Tables;
using Lanvemex.Components.Infrastructure;
using Lanvemex.Components.ViewModelFactory;

namespace Lanvemex.Components.UI.UserControls
{
    /// <summary>
    /// The constructor subscribes to events of the wrapped item, its start data, its protection
    /// rows, the grading data and the current single shape. Those event sources hold a reference to
    /// the instance while the handlers stay attached. Cleanup detaches the controller, group, item,
    /// start data, protection rows and single shape ItemChanged handlers.
    /// </summary>
    internal class TableItemFabricPieceWrapperViewModel : BindingBase, ICleanup
    {
        /// <summary>
        /// Shared by every instance and filled once by the static constructor. UpdateRowRangeMarks
        /// assigns it as the mark table when the selected start element is firmware, in place of a
        /// table taken from the element itself.
        /// </summary>
        private static readonly ITableRefRowRangeMark TemplateRangeMarkTable;
        /// <summary>
        /// The controller fields are created by their property getters on first read and stay null
        /// until then. Cleanup tests these fields, not the properties, so it does not create a
        /// controller only to dispose of it.
        /// </summary>
        private IKnittingElementSelectorController doublingKnittingElementSelectorController;
        private IKnittingElementSelectorController inverseDoublingKnittingElementSelectorController;
        private IKnittingElementComboBoxController knittingElementComboBoxControllerFilling;
        /// <summary>
        /// Chosen by UpdateRowRangeMarks from the selected start element. It stays null when no
        /// start element is set or no matching region or cache entry is found, and then
        /// StartRowRangeMarks ends up empty.
        /// </summary>
        private IRowRangeGrouper rowRangeGrouper;
        private ITableRefRowRangeMark rowRangeMarkTable;
        /// <summary>
        /// Set while CreateRowRangeItems or UpdateRowRangeMarkSelection rebuild groups or reapply
        /// selections. OnRowRangeGroupSelectionChanged checks it so that these programmatic changes
        /// do not write StartRowRangeMarkKeys back, open a transaction or start a business update.
        /// </summary>
        private bool rowRangeUpdateInProgress;
        private IKnittingElementSelectorController startKnittingElementSelectorController;
        /// <summary>
        /// Built by the factory from rowRangeMarkTable. CreateRowRangeItems groups its Items by
        /// MainIndex. It is replaced only when a non-null table is assigned.
        /// </summary>
        private ITableRowRangeMarkViewModel tableRowRangeMarkViewModel;
        /// <summary>
        /// One-element list holding YarnCalculationColorSelector, built on the first read of
        /// YarnCalculationColorSelectorHelper, so the single selector can be bound as a collection.
        /// </summary>
        private IList<IAllColorTypesColorSelectionController> yarnCalculationColorSelectorHelper;
        /// <summary>
        /// One-element list holding AllColorTypesColorSelectionController, built on the first read
        /// of ColorTypes in the same way.
        /// </summary>
        private List<IAllColorTypesColorSelectionController> colorTypes;
        private ISingleShapeViewModel currentSingleShapeViewModel;
        private IKnittingElementComboBoxController protectionRowsWithCombKeComboBoxHelper;
        private IKnittingElementComboBoxController protectionRowsWithoutCombKeComboBoxHelper;

        /// <summary>
        /// Created on first read and limited to Doubling elements in the doubling folder, with no
        /// empty entry. It is preselected with the doubling key stored in the start data.
        /// </summary>
        public IKnittingElementSelectorController DoublingKnittingElementSelectorController
        {
            get
            {
                if (doublingKnittingElementSelectorController == null)
                {
                    doublingKnittingElementSelectorController = DependencyInjectionFactory.GetInstance<IKnittingElementSelectorController>();
                    doublingKnittingElementSelectorController.ShowEmptyEntry = false;
                    doublingKnittingElementSelectorController.AllowedKnittingElementTypes = new List<KnittingElementTypes>
                                                                                            {
                                                                                                KnittingElementTypes.Doubling
                                                                                            };
                    doublingKnittingElementSelectorController.SelectionChanged += OnDoublingKnittingElementChanged;
                    doublingKnittingElementSelectorController.VisibleRootId = IoConstants.DoublingFolderId;
                    doublingKnittingElementSelectorController.FolderId = IoConstants.DoublingFolderId;
                    // The handler is attached before KeyOrId is assigned. If that assignment
                    // raises SelectionChanged, OnDoublingKnittingElementChanged finds the value
                    // equal to the model's and does nothing.
                    doublingKnittingElementSelectorController.KeyOrId = ItemViewModel.StartDataRefViewModel.DoublingElementKeyOrId;
                }

                return doublingKnittingElementSelectorController;
            }
        }

        /// <summary>
        /// Built like the doubling selector, but limited to MultiWideningFormModule elements from
        /// the multi-step widening folder. It is preselected with the inverse doubling key.
        /// </summary>
        public IKnittingElementSelectorController InverseDoublingKnittingElementSelectorController
        {
            get
            {
                if (inverseDoublingKnittingElementSelectorController == null)
                {
                    inverseDoublingKnittingElementSelectorController = DependencyInjectionFactory.GetInstance<IKnittingElementSelectorController>();
                    inverseDoublingKnittingElementSelectorController.ShowEmptyEntry = false;
                    inverseDoublingKnittingElementSelectorController.AllowedKnittingElementTypes = new List<KnittingElementTypes>
                                                                                                    {
                                                                                                        KnittingElementTypes.
                                                                                                            MultiWideningFormModule
                                                                                                    };
                    inverseDoublingKnittingElementSelectorController.SelectionChanged += OnInversDoublingKnittingElementChanged;
                    inverseDoublingKnittingElementSelectorController.VisibleRootId = IoConstants.MultiStepWideningFolderId;
                    inverseDoublingKnittingElementSelectorController.FolderId = IoConstants.MultiStepWideningFolderId;
                    inverseDoublingKnittingElementSelectorController.KeyOrId = ItemViewModel.StartDataRefViewModel.InverseDoublingElementKeyOrId;
                }

                return inverseDoublingKnittingElementSelectorController;
            }
        }

        /// <summary>
        /// True exactly when a start element key is set, which is the same test the UseStart getter
        /// makes. OnStartDataViewModelChanged raises its notification when StartElementKeyOrId
        /// changes.
        /// </summary>
        public bool IsDoublingEnable
        {
            get { return !ItemViewModel.StartDataRefViewModel.StartElementKeyOrId.IsEmpty; }
        }

        /// <summary>
        /// The setter ignores assignment of the same reference and raises no property-change
        /// notification. A non-null table gets a fresh row range mark view model from the factory.
        /// Assigning null clears only the table reference.
        /// </summary>
        public ITableRefRowRangeMark RowRangeMarkTable
        {
            get { return rowRangeMarkTable; }
            set
            {
                if (!ReferenceEquals(RowRangeMarkTable, value))
                {
                    rowRangeMarkTable = value;

                    if (value != null)
                    {
                        tableRowRangeMarkViewModel = ViewModel.Factory.GetRowRangeMarkViewModel(value);
                    }
                }
            }
        }

        /// <summary>
        /// Limited to StartElement types, with a visible root that differs from its folder.
        /// UpdateRowRangeMarks reads both its KeyOrId and its SelectedKnittingElement, so the
        /// constructor's call creates this controller.
        /// </summary>
        public IKnittingElementSelectorController StartKnittingElementSelectorController
        {
            get
            {
                if (startKnittingElementSelectorController == null)
                {
                    startKnittingElementSelectorController = DependencyInjectionFactory.GetInstance<IKnittingElementSelectorController>();
                    startKnittingElementSelectorController.ShowEmptyEntry = false;
                    startKnittingElementSelectorController.AllowedKnittingElementTypes = new List<KnittingElementTypes>
                                                                                         {
                                                                                             KnittingElementTypes.StartElement
                                                                                         };
                    startKnittingElementSelectorController.SelectionChanged += OnStartKnittingElementChanged;
                    startKnittingElementSelectorController.VisibleRootId = IoConstants.StartVisibleRootFolderId;
                    startKnittingElementSelectorController.FolderId = IoConstants.StartFolderId;
                    startKnittingElementSelectorController.KeyOrId = ItemViewModel.StartDataRefViewModel.StartElementKeyOrId;
                }

                return startKnittingElementSelectorController;
            }
        }

        /// <summary>
        /// The setter writes the flag and runs the start-data business update inside one
        /// transaction. It raises no notification itself; OnStartDataViewModelChanged does that
        /// when the start data reports UseDoubling.
        /// </summary>
        public bool UseDoubling
        {
            get { return ItemViewModel.StartDataRefViewModel.UseDoubling; }
            set
            {
                if (UseDoubling != value)
                {
                    using (new TransactionUnit(TransactionId.FabricPieceStartDataProperty))
                    {
                        ItemViewModel.StartDataRefViewModel.UseDoubling = value;
                        StartBusiness();
                    }
                }
            }
        }

        /// <summary>
        /// Same pattern as UseDoubling for the inverse flag. The UseInverseDoubling case of
        /// OnStartDataViewModelChanged refreshes the binding.
        /// </summary>
        public bool UseInverseDoubling
        {
            get { return ItemViewModel.StartDataRefViewModel.UseInverseDoubling; }
            set
            {
                if (UseInverseDoubling != value)
                {
                    using (new TransactionUnit(TransactionId.FabricPieceStartDataProperty))
                    {
                        ItemViewModel.StartDataRefViewModel.UseInverseDoubling = value;
                        StartBusiness();
                    }
                }
            }
        }

        /// <summary>
        /// Reports whether a start element key is set. Setting true selects
        /// IoConstants.DefaultStartId and setting false passes default(UnionKeyOrId). Both go
        /// through OnStartKnittingElementChanged, which opens its own TransactionUnit inside the
        /// one opened here.
        /// </summary>
        public bool UseStart
        {
            get { return !ItemViewModel.StartDataRefViewModel.StartElementKeyOrId.IsEmpty; }
            set
            {
                if (UseStart != value)
                {
                    using (new TransactionUnit(TransactionId.FabricPieceStartDataProperty))
                    {
                        if (value)
                        {
                            // The cast turns the default start id into a UnionKeyOrId, so
                            // switching the start on follows the same path as a user picking an
                            // element in the selector.
                            OnStartKnittingElementChanged(this, (UnionKeyOrId) IoConstants.DefaultStartId);
                        }
                        else
                        {
                            // Writes the default key as the start element, together with the
                            // current group selections, through the selection handler.
                            OnStartKnittingElementChanged(this, default(UnionKeyOrId));
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Holds one group view model per MainIndex that has both a head item and at least one
        /// group item. It is cleared and refilled in place, so bindings keep the same collection
        /// instance.
        /// </summary>
        public ObservableCollection<RowRangeMarkGroupViewModel> StartRowRangeMarks { get; } = new ObservableCollection<RowRangeMarkGroupViewModel>();

        /// <summary>
        /// Assigned only by the YarnCalculationColorSelectorHelper getter, so it is null until that
        /// list is first read. Cleanup checks it for null before detaching.
        /// </summary>
        public IAllColorTypesColorSelectionController YarnCalculationColorSelector { get; set; }

        /// <summary>
        /// Shows yarn, technical, plating and empty colors; ColorTypes does not show technical
        /// colors. Init runs before SelectedKey is preset from the start data's ColorKey.
        /// </summary>
        public IList<IAllColorTypesColorSelectionController> YarnCalculationColorSelectorHelper
        {
            get
            {
                if (yarnCalculationColorSelectorHelper == null)
                {
                    YarnCalculationColorSelector = DependencyInjectionFactory.GetInstance<IAllColorTypesColorSelectionController>();
                    YarnCalculationColorSelector.ShowYarnColor = true;
                    YarnCalculationColorSelector.ShowTechnicalColor = true;
                    YarnCalculationColorSelector.ShowPlatingColor = true;
                    YarnCalculationColorSelector.ShowPlatingColorsAsSimpleList = true;
                    YarnCalculationColorSelector.ShowEmptyColor = true;
                    YarnCalculationColorSelector.Init();
                    YarnCalculationColorSelector.SelectedKey = ItemViewModel.StartDataRefViewModel.ColorKey;
                    // The handler is attached after SelectedKey is assigned, so the initial
                    // preselection cannot reach OnSelectedYarnCalculationColorChanged.
                    YarnCalculationColorSelector.SelectedColorChanged += OnSelectedYarnCalculationColorChanged;
                    yarnCalculationColorSelectorHelper = new List<IAllColorTypesColorSelectionController> {YarnCalculationColorSelector};
                }

                return yarnCalculationColorSelectorHelper;
            }
        }

        /// <summary>
        /// Rebuilds the groups from tableRowRangeMarkViewModel and needs rowRangeGrouper and that
        /// view model to be set. UpdateRowRangeMarks calls it only when both grouper and table are
        /// non-null. Example: items with MainIndex 1 (head and two items), 2 (head only) and 3
        /// (head and one item) give two groups, for 1 and 3.
        /// </summary>
        private void CreateRowRangeItems()
        {
            rowRangeUpdateInProgress = true;

            // Old groups are unhooked before Clear, so removed groups no longer call back into
            // this instance.
            StartRowRangeMarks.ForEach(itm => itm.SelectionChanged -= OnRowRangeGroupSelectionChanged);
            StartRowRangeMarks.Clear();

            // A grouper without entries leaves the collection empty after the Clear above.
            if (rowRangeGrouper.HasEntries)
            {
                var itemGroups = tableRowRangeMarkViewModel.Items.GroupBy(itm => itm.MainIndex);

                foreach (var itemGroup in itemGroups)
                {
                    ITableItemRowRangeMarkViewModel groupHead = itemGroup.FirstOrDefault(itm => itm.IsGroupHeadValue);
                    IEnumerable<ITableItemRowRangeMarkViewModel> groupItems = itemGroup.Where(itm => itm.IsGroupItemValue);

                    // Each group view model gets every item of its MainIndex, the head included.
                    // Groups with only a head or only items are skipped.
                    if ((groupHead != null) && groupItems.Any())
                    {
                        var rowRangeGroups = new RowRangeMarkGroupViewModel(rowRangeGrouper, itemGroup.ToList());
                        rowRangeGroups.SelectionChanged += OnRowRangeGroupSelectionChanged;
                        StartRowRangeMarks.Add(rowRangeGroups);
                    }
                }

                // Only the first group whose GroupItem is of type Def is disabled; it stays in the
                // list but cannot be edited.
                var def = StartRowRangeMarks.FirstOrDefault(itm => itm.GroupItem.ItemType == TableItemRowRangeMarkType.Def);

                if (def != null)
                {
                    def.IsEnabled = false;
                }
            }

            rowRangeUpdateInProgress = false;
        }

        /// <summary>
        /// Null selections are ignored, and a key equal to the stored one does nothing. Otherwise
        /// the key is stored and the start-data business update runs in one transaction.
        /// </summary>
        private void OnDoublingKnittingElementChanged(object sender, UnionKeyOrId? e)
        {
            if (e.HasValue)
            {
                if (ItemViewModel.StartDataRefViewModel.DoublingElementKeyOrId != e.Value)
                {
                    using (new TransactionUnit(TransactionId.FabricPieceStartDataProperty))
                    {
                        ItemViewModel.StartDataRefViewModel.DoublingElementKeyOrId = e.Value;
                        StartBusiness();
                    }
                }
            }
        }

        /// <summary>
        /// Same rules as the doubling handler, applied to the inverse doubling key.
        /// </summary>
        private void OnInversDoublingKnittingElementChanged(object sender, UnionKeyOrId? e)
        {
            if (e.HasValue)
            {
                if (ItemViewModel.StartDataRefViewModel.InverseDoublingElementKeyOrId != e.Value)
                {
                    using (new TransactionUnit(TransactionId.FabricPieceStartDataProperty))
                    {
                        ItemViewModel.StartDataRefViewModel.InverseDoublingElementKeyOrId = e.Value;
                        StartBusiness();
                    }
                }
            }
        }

        /// <summary>
        /// Runs when any group's selection changes. A header change first narrows the other groups.
        /// Unless a rebuild is in progress, it then stores the selection of every group that has
        /// items, in collection order, as StartRowRangeMarkKeys. Example: three groups where the
        /// second has no items store a two-element array.
        /// </summary>
        private void OnRowRangeGroupSelectionChanged(object sender, Key16 key)
        {
            var changedRowRangeMarkGroup = sender as RowRangeMarkGroupViewModel;

            if (changedRowRangeMarkGroup != null)
            {
                // Only a change in the first (header) group narrows the others: every other group is
                // filtered to the sub keys the grouper allows for the chosen key.
                if (changedRowRangeMarkGroup.GroupItem.ItemType == TableItemRowRangeMarkType.Header)
                {
                    // When the grouper returns null for the key, no group filters are changed.
                    IEnumerable<Key16> availableRowRanges = rowRangeGrouper.GetAvailableSubKeys(key);

                    if (availableRowRanges != null)
                    {
                        var filterRowRanges = availableRowRanges.ToList();
                        // Key16.Empty is added to the allowed keys beside the grouper's sub keys,
                        // so the empty key passes every filtered group.
                        filterRowRanges.Add(Key16.Empty);

                        foreach (RowRangeMarkGroupViewModel rowRangeMarkGroup in StartRowRangeMarks)
                        {
                            if (!ReferenceEquals(rowRangeMarkGroup, changedRowRangeMarkGroup))
                            {
                                rowRangeMarkGroup.SetFilter(filterRowRanges);
                            }
                        }
                    }
                }
            }

            // The filtering above also runs during a rebuild; only the write-back and business
            // update are suppressed then.
            if (!rowRangeUpdateInProgress)
            {
                using (new TransactionUnit(TransactionId.FabricPieceStartDataProperty))
                {
                    ItemViewModel.StartDataRefViewModel.StartRowRangeMarkKeys = StartRowRangeMarks.Where(itm => itm.HasItems)
                                                                                           .Select(itm => itm.SelectedRowRangeMark)
                                                                                           .ToArray();
                    StartBusiness();
                }
            }
        }

        /// <summary>
        /// Copies the general color controller's key into YarnPatternKey and runs the
        /// property-specific business update. If OnItemChanged's push of the same key back into the
        /// controller raises this event, the equality check stops the handler from writing again.
        /// </summary>
        private void OnSelectedColorChanged(object sender, EventArgs e)
        {
            if (!ItemViewModel.YarnPatternKey.Equals(AllColorTypesColorSelectionController.SelectedKey))
            {
                using (new TransactionUnit(TransactionId.FabricPieceTableProperty))
                {
                    ItemViewModel.YarnPatternKey = AllColorTypesColorSelectionController.SelectedKey;
                    StartBusiness(TableItemRefFabricPieceProperties.YarnPatternKey);
                }
            }
        }

        /// <summary>
        /// Stores the yarn calculation color in the start data and runs the start-data business
        /// update. Then, inside the same transaction, it runs the used-flag check over the shape
        /// data.
        /// </summary>
        private void OnSelectedYarnCalculationColorChanged(object sender, EventArgs eventArgs)
        {
            if (!ItemViewModel.StartDataRefViewModel.ColorKey.Equals(YarnCalculationColorSelector.SelectedKey))
            {
                using (new TransactionUnit(TransactionId.FabricPieceStartDataProperty))
                {
                    ItemViewModel.StartDataRefViewModel.ColorKey = YarnCalculationColorSelector.SelectedKey;
                    StartBusiness();
                    DependencyInjectionFactory.GetInstance<IShaping>().RunUsedFlagChecker(ItemViewModel.ShapeDataViewModel);
                }
            }
        }

        /// <summary>
        /// Maps start data changes to controller updates and notifications. For a new start element
        /// the order matters. The selector is synchronized first, because UpdateRowRangeMarks reads
        /// the selector, not the start data. Then the groups are rebuilt and the stored keys are
        /// reapplied to them.
        /// </summary>
        private void OnStartDataViewModelChanged(object sender, EventArgs<StartDataRefProperties> e)
        {
            switch (e.Argument)
            {
                case StartDataRefProperties.StartElementKeyOrId:
                    StartKnittingElementSelectorController.KeyOrId = ItemViewModel.StartDataRefViewModel.StartElementKeyOrId;
                    UpdateRowRangeMarks();
                    // Reapplies StartRowRangeMarkKeys to the groups just created, with the update
                    // flag set so nothing is written back.
                    UpdateRowRangeMarkSelection();
                    OnPropertyChanged(() => IsDoublingEnable);
                    OnPropertyChanged(() => UseDoubling);
                    OnPropertyChanged(() => IsDoublingEnable);
                    OnPropertyChanged(() => UseStart);
                    break;

                // A change of the stored keys only reselects; the groups are not rebuilt.
                case StartDataRefProperties.StartRowRangeMarkKeys:
                    UpdateRowRangeMarkSelection();
                    break;

                case StartDataRefProperties.ColorKey:
                    // The key is reassigned only when it differs. If the assignment raises
                    // SelectedColorChanged, the yarn calculation handler then sees equal values.
                    if (!ItemViewModel.StartDataRefViewModel.ColorKey.Equals(YarnCalculationColorSelector.SelectedKey))
                    {
                        YarnCalculationColorSelector.SelectedKey = ItemViewModel.StartDataRefViewModel.ColorKey;
                    }

                    break;

                case StartDataRefProperties.UseDoubling:
                    OnPropertyChanged(() => UseDoubling);
                    break;

                case StartDataRefProperties.UseInverseDoubling:
                    OnPropertyChanged(() => UseInverseDoubling);
                    break;

                case StartDataRefProperties.DoublingElementKeyOrId:
                    // Reading the selector property creates the controller if it was never shown.
                    DoublingKnittingElementSelectorController.KeyOrId = ItemViewModel.StartDataRefViewModel.DoublingElementKeyOrId;
                    break;

                case StartDataRefProperties.InverseDoublingElementKeyOrId:
                    InverseDoublingKnittingElementSelectorController.KeyOrId = ItemViewModel.StartDataRefViewModel.InverseDoublingElementKeyOrId;
                    break;
            }
        }

        /// <summary>
        /// Handles selector picks and UseStart. Null and unchanged keys are ignored. The new key
        /// and the selections of whatever groups StartRowRangeMarks holds at that moment are
        /// written together before the start-data business update.
        /// </summary>
        private void OnStartKnittingElementChanged(object sender, UnionKeyOrId? e)
        {
            if (e.HasValue)
            {
                if (ItemViewModel.StartDataRefViewModel.StartElementKeyOrId != e.Value)
                {
                    using (new TransactionUnit(TransactionId.FabricPieceStartDataProperty))
                    {
                        ItemViewModel.StartDataRefViewModel.StartElementKeyOrId = e.Value;
                        ItemViewModel.StartDataRefViewModel.StartRowRangeMarkKeys = StartRowRangeMarks.Where(itm => itm.HasItems)
                                                                                               .Select(itm => itm.SelectedRowRangeMark)
                                                                                               .ToArray();
                        StartBusiness();
                    }
                }
            }
        }

        /// <summary>
        /// Picks the grouper and mark table from the start selector. A null KeyOrId leaves both
        /// unchanged, and a Guid.Empty key clears both. A key resolves the element's view model and
        /// takes the grouper from its region. Ids, or keys that fail to resolve, fall back to the
        /// selected element: firmware uses the grouper cache and the template table, others are
        /// regionized through a host. Groups are rebuilt only when both grouper and table are set.
        /// </summary>
        private void UpdateRowRangeMarks()
        {
            UnionKeyOrId? startElementKeyOrId = StartKnittingElementSelectorController.KeyOrId;

            if (startElementKeyOrId.HasValue)
            {
                // The cast allows comparing with Guid.Empty; that value takes the else branch and
                // clears both grouper and table.
                if (startElementKeyOrId.Value != (UnionKeyOrId) Guid.Empty)
                {
                    IKnittingElementData knittingElement = null;
                    bool isKey = startElementKeyOrId.Value.IsKey;
                    // The grouper is reset so it stays null unless a path below assigns it.
                    // RowRangeMarkTable keeps its previous value unless a path assigns it.
                    rowRangeGrouper = null;

                    if (isKey)
                    {
                        // The lookup key comes from the selector's selected element, not from
                        // startElementKeyOrId.
                        var keyOrId = StartKnittingElementSelectorController.SelectedKnittingElement.KnittingElementItemViewModel.KeyOrId;
                        IKnittingElementItemViewModel knittingElementItemViewModel = KnittingElementViewModel.GetKnittingElementViewModel(keyOrId);

                        if (knittingElementItemViewModel != null)
                        {
                            knittingElement = knittingElementItemViewModel.KnittingElement;

                            if (knittingElement.KnittingElementType == KnittingElementTypes.StartElement)
                            {
                                // The region follows the selected element's technology: AllNeedles
                                // gives RegionIdStandardLeft, and any other technology gives
                                // RegionId1x1L1Left.
                                var regionId = StartKnittingElementSelectorController.SelectedKnittingElement.KnittingTechnology == Data.PatternData.KnittingTechnology.AllNeedles
                                                   ? KnittingElementRegions.RegionIdStandardLeft
                                                   : KnittingElementRegions.RegionId1x1L1Left;

                                var knittingElementRegionViewModel =
                                    knittingElementItemViewModel.KnittingElementRegionViewModels.FirstOrDefault(itm => itm.Id == regionId);

                                if (knittingElementRegionViewModel != null)
                                {
                                    rowRangeGrouper = DependencyInjectionFactory.GetInstance<IRowRangeGrouper>();
                                    rowRangeGrouper.CreateRowRangeGroups(knittingElementRegionViewModel.RegionizedKnittingElement);
                                }
                            }

                            // The table is taken for any element type that resolves. A non-start
                            // element therefore gets a table but no grouper, and the final check
                            // empties the list.
                            RowRangeMarkTable = knittingElement.Tables.TableOfRef<ITableRefRowRangeMark>(TableKind.RowRangeMark);
                        }
                    }

                    // Reached for ids and for keys whose view model lookup returned null.
                    if (knittingElement == null)
                    {
                        var knittingElementSelectionItemViewModel = StartKnittingElementSelectorController.SelectedKnittingElement;

                        if ((knittingElementSelectionItemViewModel != null) &&
                            knittingElementSelectionItemViewModel.KnittingElementItemViewModel.KnittingElementType == KnittingElementTypes.StartElement)
                        {
                            // Firmware elements get their grouper from a cache indexed by region
                            // id. The cache is loaded from the fat element's XTag when that
                            // element exists.
                            if (knittingElementSelectionItemViewModel.KnittingElementItemViewModel.IsFirmware)
                            {
                                IKnittingElementAllocationTable table = DependencyInjectionFactory.GetInstance<IKnittingElementAllocationTable>();
                                var fatKnittingElement = table.GetFatElement(startElementKeyOrId.Value.Id) as IFatKnittingElement;
                                IRowRangeGrouperCache rowRangeCache = DependencyInjectionFactory.GetInstance<IRowRangeGrouperCache>();

                                if (fatKnittingElement != null)
                                {
                                    rowRangeCache.Load(fatKnittingElement.XTag);
                                }

                                // When the fabric piece's own technology is supported by the
                                // element, it picks the region. Otherwise the element's first
                                // listed technology does. Example: a OneXOne piece with an element
                                // that lists only AllNeedles uses RegionIdStandardLeft.
                                if (knittingElementSelectionItemViewModel.KnittingElementItemViewModel.KnittingTechnologies
                                                                         .Contains(ItemViewModel.KnittingTechnology))
                                {
                                    var regionId = ItemViewModel.KnittingTechnology == Data.PatternData.KnittingTechnology.AllNeedles
                                                       ? KnittingElementRegions.RegionIdStandardLeft
                                                       : KnittingElementRegions.RegionId1x1L1Left;
                                    rowRangeGrouper = rowRangeCache[regionId];
                                }
                                else
                                {
                                    var regionId = knittingElementSelectionItemViewModel.KnittingElementItemViewModel.KnittingTechnologies
                                                                                        .FirstOrDefault() == Data.PatternData.KnittingTechnology.AllNeedles
                                                       ? KnittingElementRegions.RegionIdStandardLeft
                                                       : KnittingElementRegions.RegionId1x1L1Left;
                                    rowRangeGrouper = rowRangeCache[regionId];
                                }

                                // Firmware elements use the shared template table loaded by the
                                // static constructor.
                                RowRangeMarkTable = TemplateRangeMarkTable;
                            }
                            else
                            {
                                // Other start elements are regionized through a host for the
                                // region picked from the fabric piece's technology. Both the
                                // grouper and the table come from that element.
                                IKnittingElementHost host = DependencyInjectionFactory.GetInstance<IKnittingElementHost>();
                                host.KnittingElement = knittingElementSelectionItemViewModel.KnittingElementItemViewModel.KnittingElement;
                                IRegionizedKnittingElementData regionizedKnittingElement =
                                    host.GetRegionizedKnittingElement(ItemViewModel.KnittingTechnology == Data.PatternData.KnittingTechnology.AllNeedles
                                                                         ? KnittingElementRegions.RegionIdStandardLeft
                                                                         : KnittingElementRegions.RegionId1x1L1Left);

                                rowRangeGrouper = DependencyInjectionFactory.GetInstance<IRowRangeGrouper>();
                                rowRangeGrouper.CreateRowRangeGroups(regionizedKnittingElement);
                                RowRangeMarkTable = host.KnittingElement.Tables.TableOfRef<ITableRefRowRangeMark>(TableKind.RowRangeMark);
                            }
                        }
                    }
                }
                else
                {
                    rowRangeGrouper = null;
                    RowRangeMarkTable = null;
                }
            }

            // Both parts are needed for a rebuild; with either missing the groups are removed.
            if ((rowRangeGrouper != null) && (RowRangeMarkTable != null))
            {
                CreateRowRangeItems();
            }
            else
            {
                StartRowRangeMarks.Clear();
            }
        }

        /// <summary>
        /// Each stored key is turned into its group's main key by CreateRowRangeMarkKey with the
        /// key's main number and zero. The group whose GroupItem key equals that main key gets the
        /// stored key as its selection. Stored keys without a matching group are skipped, and a
        /// null array changes nothing.
        /// </summary>
        private void UpdateRowRangeMarkSelection()
        {
            rowRangeUpdateInProgress = true;

            if (ItemViewModel.StartDataRefViewModel.StartRowRangeMarkKeys != null)
            {
                foreach (Key16 key in ItemViewModel.StartDataRefViewModel.StartRowRangeMarkKeys)
                {
                    Key16 mainKey = key.CreateRowRangeMarkKey(key.GetRowRangeMarkMainNumber(), 0);
                    RowRangeMarkGroupViewModel rowRangeMarkGroup = StartRowRangeMarks.FirstOrDefault(itm => itm.GroupItem.Key.Equals(mainKey));

                    if (rowRangeMarkGroup != null)
                    {
                        rowRangeMarkGroup.SelectedRowRangeMark = key;
                    }
                }
            }

            rowRangeUpdateInProgress = false;
        }

        /// <summary>
        /// Runs once before the type is first used. It loads the RowRangeMark template into a fresh
        /// table data object and keeps its table for all instances. An exception here surfaces as a
        /// TypeInitializationException on first use of the type.
        /// </summary>
        static TableItemFabricPieceWrapperViewModel()
        {
            ITemplateManager templateManager = DependencyInjectionFactory.GetInstance<ITemplateManager>();
            ITableData tableData = DependencyInjectionFactory.GetInstance<ITableData>();
            templateManager.LoadSpezificTemplate(tableData, TableKind.RowRangeMark);
            TemplateRangeMarkTable = tableData.TableOfRef<ITableRefRowRangeMark>(TableKind.RowRangeMark);
        }

        /// <summary>
        /// Wires the wrapped item in order. The shape and grading data come first, because the
        /// current single shape is looked up from the selected shape size. The item events are
        /// subscribed before the row range groups are built and their stored selections are
        /// applied.
        /// </summary>
        public TableItemFabricPieceWrapperViewModel(ITableItemFabricPieceViewModel fabricPieceViewModel)
        {
            {
                ItemViewModel = fabricPieceViewModel;
                ShapeDataViewModel = ItemViewModel.ShapeDataViewModel;
                ShapeDataViewModel.GradingDataViewModel.ItemChanged += OnGradingDataChanged;
                // The setter also subscribes DataChanged and raises the
                // CurrentSingleShapeViewModel and Thumbnail notifications; ItemChanged is attached
                // separately.
                CurrentSingleShapeViewModel = ItemViewModel.GetSingleShapeViewModel(ShapeDataViewModel.GradingDataViewModel.SelectedShapeSizeViewModel);
                CurrentSingleShapeViewModel.ItemChanged += CurrentSingleShapeViewModelOnItemChanged;

                StitchDensityItems = new ListCollectionView(ShapeDataViewModel.GradingDataViewModel.TableStitchDensityViewModel.Items);
                // An empty property name sorts by the items themselves.
                StitchDensityItems.SortDescriptions.Add(new SortDescription(string.Empty, ListSortDirection.Ascending));

                // Stays null; it only gives Property.NameOf a typed expression from which the
                // SortIndex property name is taken.
                ITableItemStitchLengthViewModel dummyStitchLengthItem = null;
                // An extra entry with Key16.Empty is added to the list; in the view it is placed
                // by its SortIndex like every other item.
                var dummyItem = new DefaultTableItemStitchLenghtViewModel {Key = Key16.Empty};

                ObservableCollection<ITableItemStitchLengthViewModel> stitchLengthItems = new ObservableCollection<ITableItemStitchLengthViewModel>
                                                                                          {
                                                                                              dummyItem
                                                                                          };
                // The items are copied into a new collection here, so later changes to the table's
                // Items do not appear in StitchLengthItems.
                stitchLengthItems.AddRange(ShapeDataViewModel.TableStitchLengthViewModel.Items);
                StitchLengthItems = new ListCollectionView(stitchLengthItems);
                StitchLengthItems.SortDescriptions.Add(
                    new SortDescription(Property.NameOf(() => dummyStitchLengthItem.SortIndex), ListSortDirection.Ascending));
            }

            ImageBrowseCommand = new ActionCommand<string>(OnImageBrowse);
            ItemViewModel.ItemChanged += OnItemChanged;
            ItemViewModel.ProtectionRowsRef.Changed += OnProtectionRowsChanged;
            ItemViewModel.StartDataRefViewModel.ItemChanged += OnStartDataViewModelChanged;
            // Builds the groups for the stored start element and then applies the stored
            // selections, both through the start selector, which this creates.
            UpdateRowRangeMarks();
            UpdateRowRangeMarkSelection();
        }

        /// <summary>
        /// Assigned only by the ColorTypes getter, so it is null until ColorTypes is first read.
        /// </summary>
        public IAllColorTypesColorSelectionController AllColorTypesColorSelectionController { get; set; }

        /// <summary>
        /// Shows empty, yarn and plating colors, preset from YarnPatternKey. The handler is
        /// attached after SelectedKey is assigned, so the preset does not write back.
        /// </summary>
        public IList<IAllColorTypesColorSelectionController> ColorTypes
        {
            get
            {
                if (colorTypes == null)
                {
                    AllColorTypesColorSelectionController = DependencyInjectionFactory.GetInstance<IAllColorTypesColorSelectionController>();
                    AllColorTypesColorSelectionController.ShowEmptyColor = true;
                    AllColorTypesColorSelectionController.ShowYarnColor = true;
                    AllColorTypesColorSelectionController.ShowPlatingColor = true;
                    AllColorTypesColorSelectionController.ShowPlatingColorsAsSimpleList = true;
                    AllColorTypesColorSelectionController.Init();
                    AllColorTypesColorSelectionController.SelectedKey = ItemViewModel.YarnPatternKey;
                    AllColorTypesColorSelectionController.SelectedColorChanged += OnSelectedColorChanged;
                    colorTypes = new List<IAllColorTypesColorSelectionController> {AllColorTypesColorSelectionController};
                }

                return colorTypes;
            }
        }

        /// <summary>
        /// Same write pattern as the other setters, with the property-specific business update for
        /// CountOfPiecesToKnit.
        /// </summary>
        public ushort CountOfPiecesToKnit
        {
            get { return ItemViewModel.CountOfPiecesToKnit; }
            set
            {
                if (CountOfPiecesToKnit != value)
                {
                    using (new TransactionUnit(TransactionId.FabricPieceTableAttributeProperty))
                    {
                        ItemViewModel.CountOfPiecesToKnit = value;
                        StartBusiness(TableItemRefFabricPieceProperties.CountOfPiecesToKnit);
                    }
                }
            }
        }

        /// <summary>
        /// Moves the DataChanged subscription from the old meta data view model to the new one and
        /// notifies CurrentSingleShapeViewModel and Thumbnail. The ItemChanged subscription is
        /// moved by the constructor and OnGradingDataChanged, not here.
        /// </summary>
        public ISingleShapeViewModel CurrentSingleShapeViewModel
        {
            get { return currentSingleShapeViewModel; }
            set
            {
                if (currentSingleShapeViewModel != null)
                {
                    currentSingleShapeViewModel.SingleShapeMetaDataViewModel.DataChanged -= SingleShapeMetaDataViewModelOnDataChanged;
                }

                currentSingleShapeViewModel = value;
                OnAutoPropertyChanged();
                OnPropertyChanged(() => Thumbnail);

                if (currentSingleShapeViewModel != null)
                {
                    currentSingleShapeViewModel.SingleShapeMetaDataViewModel.DataChanged += SingleShapeMetaDataViewModelOnDataChanged;
                }
            }
        }

        /// <summary>
        /// Skips unchanged text, then writes it and starts the business update under the
        /// string-property transaction.
        /// </summary>
        public string Description
        {
            get { return ItemViewModel.Description; }
            set
            {
                if (Description != value)
                {
                    using (new TransactionUnit(TransactionId.FabricPieceTableStringProperty))
                    {
                        ItemViewModel.Description = value;
                        StartBusiness(TableItemRefFabricPieceProperties.Description);
                    }
                }
            }
        }

        /// <summary>
        /// Shows UnevenNumberedWidth when it is non-zero, otherwise DistanceLeftRight. Example:
        /// uneven 0 and distance 12 give 12; uneven 3 gives 3. The setter writes
        /// UnevenNumberedWidth in odd-width mode and DistanceLeftRight otherwise. Setting 0 in
        /// odd-width mode makes IsOddWidth false, after which DistanceLeftRight is shown.
        /// </summary>
        public short Distance
        {
            get { return ItemViewModel.UnevenNumberedWidth != 0 ? ItemViewModel.UnevenNumberedWidth : (short) ItemViewModel.DistanceLeftRight; }
            set
            {
                if (Distance != value)
                {
                    if (IsOddWidth)
                    {
                        using (new TransactionUnit(TransactionId.FabricPieceTableNumericProperty))
                        {
                            ItemViewModel.UnevenNumberedWidth = value;
                            StartBusiness(TableItemRefFabricPieceProperties.UnevenNumberedWidth);
                        }
                    }
                    else
                    {
                        using (new TransactionUnit(TransactionId.FabricPieceTableNumericProperty))
                        {
                            // The cast to ushort is unchecked by default, so a negative value
                            // wraps; -1 is stored as 65535.
                            ItemViewModel.DistanceLeftRight = (ushort) value;
                            StartBusiness(TableItemRefFabricPieceProperties.DistanceLeftRight);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Builds a new list on each read: a leading entry with id 0 and empty text, then every
        /// gauge from GaugeDefinition.
        /// </summary>
        public List<GaugeElement> GaugeElements
        {
            get
            {
                var gaugeElements = new List<GaugeElement> {new GaugeElement(0, string.Empty, 0)};

                gaugeElements.AddRange(GaugeDefinition.GaugeElements.ToList());

                return gaugeElements;
            }
        }

        public byte GaugeId
        {
            get { return ItemViewModel.GaugeId; }
            set
            {
                if (GaugeId != value)
                {
                    using (new TransactionUnit(TransactionId.FabricPieceTableDynamicChoicesListProperty))
                    {
                        ItemViewModel.GaugeId = value;
                        StartBusiness(TableItemRefFabricPieceProperties.GaugeId);
                    }
                }
            }
        }

        public ActionCommand<string> ImageBrowseCommand { get; }

        /// <summary>
        /// Read-only and never notified by this class; it reflects the grading properties at the
        /// time it is read.
        /// </summary>
        public bool IsHandKnittingMode
        {
            get { return ShapeDataViewModel.GradingDataViewModel.GradingPropertiesDataViewModel.IsHandKnittingMethod; }
        }

        /// <summary>
        /// Any technology other than AllNeedles reads as false, and setting false always stores
        /// OneXOne.
        /// </summary>
        public bool IsKnittingTechnologyAllNeedles
        {
            get { return ItemViewModel.KnittingTechnology == Data.PatternData.KnittingTechnology.AllNeedles; }
            set
            {
                if (IsKnittingTechnologyAllNeedles != value)
                {
                    using (new TransactionUnit(TransactionId.FabricPieceTableEnumeratorProperty))
                    {
                        ItemViewModel.KnittingTechnology = value
                                                               ? Data.PatternData.KnittingTechnology.AllNeedles
                                                               : Data.PatternData.KnittingTechnology.OneXOne;
                        StartBusiness(TableItemRefFabricPieceProperties.KnittingTechnology);
                    }
                }
            }
        }

        /// <summary>
        /// Setting true stores 1 and setting false stores 0. Example: with width 5, switching off
        /// and on again leaves 1, not 5.
        /// </summary>
        public bool IsOddWidth
        {
            get { return ItemViewModel.UnevenNumberedWidth != 0; }
            set
            {
                if (IsOddWidth != value)
                {
                    using (new TransactionUnit(TransactionId.FabricPieceTableNumericProperty))
                    {
                        ItemViewModel.UnevenNumberedWidth = (short) (value ? 1 : 0);
                        StartBusiness(TableItemRefFabricPieceProperties.UnevenNumberedWidth);
                    }
                }
            }
        }

        public bool IsPrintShape
        {
            get { return ItemViewModel.IsPrintShape; }
            set
            {
                if (IsPrintShape != value)
                {
                    using (new TransactionUnit(TransactionId.FabricPiecePrintDataProperty))
                    {
                        ItemViewModel.IsPrintShape = value;
                        StartBusiness(TableItemRefFabricPieceProperties.IsPrintShape);
                    }
                }
            }
        }

        /// <summary>
        /// Uses the protection-rows overload of StartBusiness; OnProtectionRowsChanged raises the
        /// notification.
        /// </summary>
        public bool IsProtectionRowsUsed
        {
            get { return ItemViewModel.ProtectionRowsRef.IsUsed; }
            set
            {
                if (IsProtectionRowsUsed != value)
                {
                    using (new TransactionUnit(TransactionId.FabricPieceProtectionRowsRefProperty))
                    {
                        ItemViewModel.ProtectionRowsRef.IsUsed = value;
                        StartBusiness(ProtectionRowsRefProperties.IsUsed);
                    }
                }
            }
        }

        /// <summary>
        /// The inverse of IsOddWidth, with no state of its own. Setting it goes through the
        /// IsOddWidth setter and its transaction.
        /// </summary>
        public bool IsShapeHalfDistance
        {
            get { return !IsOddWidth; }
            set { IsOddWidth = !value; }
        }

        public ITableItemFabricPieceViewModel ItemViewModel { get; }

        /// <summary>
        /// Init runs before the configuration is set, and both the empty and change-directory
        /// entries are hidden. The handler is attached after KeyOrId is preset from FillElementId.
        /// </summary>
        public IKnittingElementComboBoxController KnittingElementComboBoxControllerFilling
        {
            get
            {
                if (knittingElementComboBoxControllerFilling == null)
                {
                    knittingElementComboBoxControllerFilling = DependencyInjectionFactory.GetInstance<IKnittingElementComboBoxController>();
                    knittingElementComboBoxControllerFilling.Init();
                    knittingElementComboBoxControllerFilling.Configuration.ShowChangeDirectoryEntry = false;
                    knittingElementComboBoxControllerFilling.Configuration.ShowEmptyEntry = false;
                    knittingElementComboBoxControllerFilling.FolderId = IoConstants.FillingElementFolderId;
                    knittingElementComboBoxControllerFilling.KeyOrId = ItemViewModel.FillElementId;
                    knittingElementComboBoxControllerFilling.SelectedKnittingElementChanged += FillingElementKeHelperSelectedElementChanged;
                }

                return knittingElementComboBoxControllerFilling;
            }
        }

        /// <summary>
        /// Asks the factory on each read; UpdateRowRangeMarks uses it to resolve a key into a
        /// knitting element view model.
        /// </summary>
        public IKnittingElementViewModel KnittingElementViewModel
        {
            get { return ViewModel.Factory.GetKnittingElementViewModel(); }
        }

        public LinkingRowPositionKind LinkingRowPosition
        {
            get { return ItemViewModel.LinkingRowPosition; }
            set
            {
                if (LinkingRowPosition != value)
                {
                    using (new TransactionUnit(TransactionId.FabricPieceTableLinkingRowPositionProperty))
                    {
                        ItemViewModel.LinkingRowPosition = value;
                        StartBusiness(TableItemRefFabricPieceProperties.LinkingRowPosition);
                    }
                }
            }
        }

        public ILinkingRowPositionKindViewModel LinkingRowPositionKindViewModel
        {
            get { return ViewModel.Factory.GetLinkingRowPositionKindViewModel(); }
        }

        /// <summary>
        /// Key16 values are compared with Equals before writing.
        /// </summary>
        public Key16 LinkingRowStitchLengthKey
        {
            get { return ItemViewModel.LinkingRowStitchLengthKey; }
            set
            {
                if (!LinkingRowStitchLengthKey.Equals(value))
                {
                    using (new TransactionUnit(TransactionId.FabricPieceTableLinkingRowStitchLengthProperty))
                    {
                        ItemViewModel.LinkingRowStitchLengthKey = value;
                        StartBusiness(TableItemRefFabricPieceProperties.LinkingRowStitchLengthKey);
                    }
                }
            }
        }

        /// <summary>
        /// Unlike the filling controller, the empty entry is not hidden. The change-directory root
        /// is set even though the change-directory entry is hidden.
        /// </summary>
        public IKnittingElementComboBoxController ProtectionRowsWithCombKeComboBoxHelper
        {
            get
            {
                if (protectionRowsWithCombKeComboBoxHelper == null)
                {
                    protectionRowsWithCombKeComboBoxHelper = DependencyInjectionFactory.GetInstance<IKnittingElementComboBoxController>();
                    protectionRowsWithCombKeComboBoxHelper.Init();
                    protectionRowsWithCombKeComboBoxHelper.Configuration.ShowChangeDirectoryEntry = false;
                    protectionRowsWithCombKeComboBoxHelper.FolderId = IoConstants.ProtectionRowsWithCombFolderId;
                    protectionRowsWithCombKeComboBoxHelper.Configuration.ChangeDirectoryVisibleRootId = IoConstants.ProtectionRowsWithCombVisibleRootFolderId;
                    protectionRowsWithCombKeComboBoxHelper.KeyOrId = ItemViewModel.ProtectionRowsRef.WithCombKnittingElementOrNeedleAction;
                    protectionRowsWithCombKeComboBoxHelper.SelectedKnittingElementChanged += ProtectionRowsModuleWithCombKeHelperSelectedElementChanged;
                }

                return protectionRowsWithCombKeComboBoxHelper;
            }
        }

        /// <summary>
        /// Set up like the with-comb controller, with its own folder, root and protection-rows key.
        /// </summary>
        public IKnittingElementComboBoxController ProtectionRowsWithoutCombKeComboBoxHelper
        {
            get
            {
                if (protectionRowsWithoutCombKeComboBoxHelper == null)
                {
                    protectionRowsWithoutCombKeComboBoxHelper = DependencyInjectionFactory.GetInstance<IKnittingElementComboBoxController>();
                    protectionRowsWithoutCombKeComboBoxHelper.Init();
                    protectionRowsWithoutCombKeComboBoxHelper.Configuration.ShowChangeDirectoryEntry = false;
                    protectionRowsWithoutCombKeComboBoxHelper.FolderId = IoConstants.ProtectionRowsWithoutCombFolderId;
                    protectionRowsWithoutCombKeComboBoxHelper.Configuration.ChangeDirectoryVisibleRootId =
                        IoConstants.ProtectionRowsWithoutCombVisibleRootFolderId;
                    protectionRowsWithoutCombKeComboBoxHelper.KeyOrId = ItemViewModel.ProtectionRowsRef.WithoutCombKnittingElementOrNeedleAction;
                    protectionRowsWithoutCombKeComboBoxHelper.SelectedKnittingElementChanged +=
                        ProtectionRowsModuleWithoutCombKeHelperSelectedElementChanged;
                }

                return protectionRowsWithoutCombKeComboBoxHelper;
            }
        }

        public IShapeDataViewModel ShapeDataViewModel { get; }

        public SingleShapeKind ShapeKind
        {
            get { return ItemViewModel.ShapeKind; }
            set
            {
                if (ShapeKind != value)
                {
                    using (new TransactionUnit(TransactionId.FabricPieceTableShapeKindProperty))
                    {
                        ItemViewModel.ShapeKind = value;
                        StartBusiness(TableItemRefFabricPieceProperties.ShapeKind);
                    }
                }
            }
        }

        public ISingleShapeKindViewModel SingleShapeKindViewModel
        {
            get { return ViewModel.Factory.GetSingleShapeKindViewModel(); }
        }

        public ListCollectionView StitchDensityItems { get; }

        /// <summary>
        /// Shares the stitches-per-row transaction id with StitchDensityStartKey; each passes its
        /// own property to the business update.
        /// </summary>
        public Key16 StitchDensityPatternKey
        {
            get { return ItemViewModel.StitchDensityPatternKey; }
            set
            {
                if (!StitchDensityPatternKey.Equals(value))
                {
                    using (new TransactionUnit(TransactionId.FabricPieceTableStitchesPerRowProperty))
                    {
                        ItemViewModel.StitchDensityPatternKey = value;
                        StartBusiness(TableItemRefFabricPieceProperties.StitchDensityPatternKey);
                    }
                }
            }
        }

        public Key16 StitchDensityStartKey
        {
            get { return ItemViewModel.StitchDensityStartKey; }
            set
            {
                if (!StitchDensityStartKey.Equals(value))
                {
                    using (new TransactionUnit(TransactionId.FabricPieceTableStitchesPerRowProperty))
                    {
                        ItemViewModel.StitchDensityStartKey = value;
                        StartBusiness(TableItemRefFabricPieceProperties.StitchDensityStartKey);
                    }
                }
            }
        }

        public ListCollectionView StitchLengthItems { get; }

        /// <summary>
        /// Reads through CurrentSingleShapeViewModel, which the constructor sets. Its notification
        /// comes from that setter and from the thumbnail DataChanged handler.
        /// </summary>
        public ImageSource Thumbnail
        {
            get { return CurrentSingleShapeViewModel.SingleShapeMetaDataViewModel.ThumbnailImage; }
        }

        /// <summary>
        /// For each lazily created controller, it detaches the handler and calls Cleanup only if
        /// the backing field or auto-property is non-null. Then it unhooks the groups and the item,
        /// start data and protection rows handlers.
        /// </summary>
        public void Cleanup()
        {
            if (protectionRowsWithCombKeComboBoxHelper != null)
            {
                ProtectionRowsWithCombKeComboBoxHelper.SelectedKnittingElementChanged -= ProtectionRowsModuleWithCombKeHelperSelectedElementChanged;
                ProtectionRowsWithCombKeComboBoxHelper.Cleanup();
            }

            if (protectionRowsWithoutCombKeComboBoxHelper != null)
            {
                ProtectionRowsWithoutCombKeComboBoxHelper.SelectedKnittingElementChanged -=
                    ProtectionRowsModuleWithoutCombKeHelperSelectedElementChanged;
                ProtectionRowsWithoutCombKeComboBoxHelper.Cleanup();
            }

            if (knittingElementComboBoxControllerFilling != null)
            {
                KnittingElementComboBoxControllerFilling.SelectedKnittingElementChanged -= FillingElementKeHelperSelectedElementChanged;
                KnittingElementComboBoxControllerFilling.Cleanup();
            }

            if (AllColorTypesColorSelectionController != null)
            {
                AllColorTypesColorSelectionController.SelectedColorChanged -= OnSelectedColorChanged;
                AllColorTypesColorSelectionController.Cleanup();
            }

            if (startKnittingElementSelectorController != null)
            {
                StartKnittingElementSelectorController.SelectionChanged -= OnStartKnittingElementChanged;
                StartKnittingElementSelectorController.Cleanup();
            }

            if (doublingKnittingElementSelectorController != null)
            {
                DoublingKnittingElementSelectorController.SelectionChanged -= OnDoublingKnittingElementChanged;
                DoublingKnittingElementSelectorController.Cleanup();
            }

            if (inverseDoublingKnittingElementSelectorController != null)
            {
                InverseDoublingKnittingElementSelectorController.SelectionChanged -= OnInversDoublingKnittingElementChanged;
                InverseDoublingKnittingElementSelectorController.Cleanup();
            }

            if (YarnCalculationColorSelector != null)
            {
                YarnCalculationColorSelector.SelectedColorChanged -= OnSelectedYarnCalculationColorChanged;
                YarnCalculationColorSelector.Cleanup();
            }

            if (CurrentSingleShapeViewModel != null)
            {
                CurrentSingleShapeViewModel.ItemChanged -= CurrentSingleShapeViewModelOnItemChanged;
            }

            // Groups are unhooked before Clear so they no longer call back into this instance.
            StartRowRangeMarks.ForEach(itm => itm.SelectionChanged -= OnRowRangeGroupSelectionChanged);
            StartRowRangeMarks.Clear();

            ItemViewModel.ItemChanged -= OnItemChanged;
            ItemViewModel.StartDataRefViewModel.ItemChanged -= OnStartDataViewModelChanged;
            ItemViewModel.ProtectionRowsRef.Changed -= OnProtectionRowsChanged;
        }

        private void CurrentSingleShapeViewModelOnItemChanged(object sender, EventArgs<Data.PatternData.Shape.SingleShapeProperties> eventArgs)
        {
        }

        /// <summary>
        /// A null KeyOrId is ignored. There is no equality check, so every event that carries a
        /// value writes FillElementId and runs the business update.
        /// </summary>
        private void FillingElementKeHelperSelectedElementChanged(object sender, EventArgs eventArgs)
        {
            if (KnittingElementComboBoxControllerFilling.KeyOrId.HasValue)
            {
                using (new TransactionUnit(TransactionId.FabricPieceTeField))
                {
                    ItemViewModel.FillElementId = KnittingElementComboBoxControllerFilling.KeyOrId.Value;
                    StartBusiness(TableItemRefFabricPieceProperties.FillElementId);
                }
            }
        }

        /// <summary>
        /// Only a change of the selected shape size matters. The ItemChanged subscription moves by
        /// hand, and the property setter moves DataChanged and raises the Thumbnail notification.
        /// </summary>
        private void OnGradingDataChanged(object sender, EventArgs<GradingDataProperties> e)
        {
            GradingDataProperties gradingDataProperties = e.Argument;

            if (gradingDataProperties == GradingDataProperties.SelectedShapeSizeId)
            {
                if (CurrentSingleShapeViewModel != null)
                {
                    CurrentSingleShapeViewModel.ItemChanged -= CurrentSingleShapeViewModelOnItemChanged;
                }

                CurrentSingleShapeViewModel = ItemViewModel.GetSingleShapeViewModel(ShapeDataViewModel.GradingDataViewModel.SelectedShapeSizeViewModel);
                CurrentSingleShapeViewModel.ItemChanged += CurrentSingleShapeViewModelOnItemChanged;
            }
        }


        /// <summary>
        /// Shows an open-file dialog with a filter built from the translated picture label and all
        /// files. On OK it loads the chosen file into a BitmapImage from its absolute path. Only
        /// NotSupportedException is caught and traced.
        /// </summary>
        private void OnImageBrowse(string imagePosition)
        {
            var dlg = new OpenFileDialog {Filter = Translation["Properties_Pictures"] + " (*.*)|*.*||"};
            bool? result = dlg.ShowDialog();

            if (result.HasValue && result.Value)
            {
                try
                {
                    var image = new BitmapImage();
                    image.BeginInit();
                    image.UriSource = new Uri(dlg.FileName, UriKind.Absolute);
                    image.CreateOptions = BitmapCreateOptions.None;
                    image.CacheOption = BitmapCacheOption.Default;
                    image.EndInit();
                }
                catch (NotSupportedException ex)
                {
                    Trace.TraceError(@"Could not load file: " + dlg.FileName);
                    Trace.TraceError(ex.Message);
                }
            }
        }

        /// <summary>
        /// Turns wrapped item changes into notifications. DistanceLeftRight and UnevenNumberedWidth
        /// both refresh Distance and IsOddWidth, because the Distance getter reads both.
        /// FillElementId and YarnPatternKey are pushed into their controllers instead of raising
        /// notifications.
        /// </summary>
        private void OnItemChanged(object sender, EventArgs<TableItemRefFabricPieceProperties> e)
        {
            switch (e.Argument)
            {
                case TableItemRefFabricPieceProperties.Description:
                    OnPropertyChanged(() => Description);
                    break;

                case TableItemRefFabricPieceProperties.ShapeKind:
                    OnPropertyChanged(() => ShapeKind);
                    break;

                case TableItemRefFabricPieceProperties.FillElementId:
                    // The field is checked so a change does not create a filling controller that
                    // was never shown.
                    if (knittingElementComboBoxControllerFilling != null)
                    {
                        KnittingElementComboBoxControllerFilling.KeyOrId = ItemViewModel.FillElementId;
                    } 
                    break;

                case TableItemRefFabricPieceProperties.YarnPatternKey:
                    AllColorTypesColorSelectionController.SelectedKey = ItemViewModel.YarnPatternKey;
                    break;

                case TableItemRefFabricPieceProperties.StitchDensityPatternKey:
                    OnPropertyChanged(() => StitchDensityPatternKey);
                    break;

                case TableItemRefFabricPieceProperties.StitchDensityStartKey:
                    OnPropertyChanged(() => StitchDensityStartKey);
                    break;

                case TableItemRefFabricPieceProperties.KnittingTechnology:
                    OnPropertyChanged(() => IsKnittingTechnologyAllNeedles);
                    break;

                case TableItemRefFabricPieceProperties.GaugeId:
                    OnPropertyChanged(() => GaugeId);
                    break;

                case TableItemRefFabricPieceProperties.CountOfPiecesToKnit:
                    OnPropertyChanged(() => CountOfPiecesToKnit);
                    break;

                case TableItemRefFabricPieceProperties.DistanceLeftRight:
                    OnPropertyChanged(() => Distance);
                    OnPropertyChanged(() => IsOddWidth);
                    break;

                case TableItemRefFabricPieceProperties.IsPrintShape:
                    OnPropertyChanged(() => IsPrintShape);
                    break;

                case TableItemRefFabricPieceProperties.UnevenNumberedWidth:
                    OnPropertyChanged(() => Distance);
                    OnPropertyChanged(() => IsOddWidth);
                    OnPropertyChanged(() => IsShapeHalfDistance);
                    break;

                case TableItemRefFabricPieceProperties.LinkingRowStitchLengthKey:
                    OnPropertyChanged(() => LinkingRowStitchLengthKey);
                    break;

                case TableItemRefFabricPieceProperties.LinkingRowPosition:
                    OnPropertyChanged(() => LinkingRowPosition);
                    break;
            }
        }

        /// <summary>
        /// Pushes changed protection-row keys into their controllers, creating a controller through
        /// its property if needed. IsUsed raises a notification instead.
        /// </summary>
        private void OnProtectionRowsChanged(object sender, EventArgs<ProtectionRowsRefProperties> e)
        {
            switch (e.Argument)
            {
                case ProtectionRowsRefProperties.WithCombKnittingElementOrNeedleAction:
                    ProtectionRowsWithCombKeComboBoxHelper.KeyOrId = ItemViewModel.ProtectionRowsRef.WithCombKnittingElementOrNeedleAction;
                    break;

                case ProtectionRowsRefProperties.WithoutCombKnittingElementOrNeedleAction:
                    ProtectionRowsWithoutCombKeComboBoxHelper.KeyOrId = ItemViewModel.ProtectionRowsRef.WithoutCombKnittingElementOrNeedleAction;
                    break;

                case ProtectionRowsRefProperties.IsUsed:
                    OnPropertyChanged(() => IsProtectionRowsUsed);
                    break;
            }
        }

        /// <summary>
        /// A null KeyOrId is ignored. The key is written without an equality check, under the same
        /// transaction id that the without-comb handler uses.
        /// </summary>
        private void ProtectionRowsModuleWithCombKeHelperSelectedElementChanged(object sender, EventArgs eventArgs)
        {
            if (ProtectionRowsWithCombKeComboBoxHelper.KeyOrId.HasValue)
            {
                using (new TransactionUnit(TransactionId.FabricPieceTableWithoutShapingRefAmount))
                {
                    ItemViewModel.ProtectionRowsRef.WithCombKnittingElementOrNeedleAction = ProtectionRowsWithCombKeComboBoxHelper.KeyOrId.Value;
                    StartBusiness(ProtectionRowsRefProperties.WithCombKnittingElementOrNeedleAction);
                }
            }
        }

        private void ProtectionRowsModuleWithoutCombKeHelperSelectedElementChanged(object sender, EventArgs eventArgs)
        {
            if (ProtectionRowsWithoutCombKeComboBoxHelper.KeyOrId.HasValue)
            {
                using (new TransactionUnit(TransactionId.FabricPieceTableWithoutShapingRefAmount))
                {
                    ItemViewModel.ProtectionRowsRef.WithoutCombKnittingElementOrNeedleAction = ProtectionRowsWithoutCombKeComboBoxHelper.KeyOrId.Value;
                    StartBusiness(ProtectionRowsRefProperties.WithoutCombKnittingElementOrNeedleAction);
                }
            }
        }

        /// <summary>
        /// Only thumbnail changes matter here; other meta data changes are ignored.
        /// </summary>
        private void SingleShapeMetaDataViewModelOnDataChanged(object sender, EventArgs<SingleShapeMetaDataProperties> eventArgs)
        {
            SingleShapeMetaDataProperties singleShapeMetaDataProperties = eventArgs.Argument;

            if (singleShapeMetaDataProperties == SingleShapeMetaDataProperties.Thumbnail)
            {
                OnPropertyChanged(() => Thumbnail);
            }
        }

        /// <summary>
        /// Each call resolves IShaping anew. The enum type of the argument selects the overload:
        /// protection-row and fabric-piece properties go to UpdateFabricPieceProperty.
        /// </summary>
        private void StartBusiness(ProtectionRowsRefProperties changedValue)
        {
            DependencyInjectionFactory.GetInstance<IShaping>().FabricPieceBusiness.UpdateFabricPieceProperty(ItemViewModel, changedValue);
        }

        /// <summary>
        /// Used by every start-data change; it recomputes the start data as a whole rather than one
        /// property.
        /// </summary>
        private void StartBusiness()
        {
            DependencyInjectionFactory.GetInstance<IShaping>().FabricPieceBusiness.UpdateFabricPieceStartData(ItemViewModel);
        }

        private void StartBusiness(TableItemRefFabricPieceProperties changedValue)
        {
            DependencyInjectionFactory.GetInstance<IShaping>().FabricPieceBusiness.UpdateFabricPieceProperty(ItemViewModel, changedValue);
        }
    }
}

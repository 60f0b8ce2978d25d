/*
 * Wraps one knitting-range table item for UI binding. Most properties read straight from DataItem,
 * and most setters write back to it only when the value differs, inside a transaction tagged
 * PatternKnittingRangePropertiesChanged. Each key property has a matching view-model property that
 * looks the key up in a table reached through the ParentViewModel chain. Change notification runs
 * the other way: the constructor subscribes to DataItem.TableItemChanged, and OnTableItemChanged
 * raises PropertyChanged for the reported property and its lookup, then forwards the change
 * through ItemChanged. Cleanup undoes that subscription and releases the sub-item collection that
 * UpdateSubItems fills.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.Linq;
using System.Windows;
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData;
using Lanvemex.Components.Data.PatternData.State;
using Lanvemex.Components.Data.PatternData.Tables;
using Lanvemex.Components.Infrastructure;
using Lanvemex.Components.UI;
using Lanvemex.Components.Utilities;
using Lanvemex.Translation;

namespace Lanvemex.Components.ViewModelFactory
{
    /// <summary>
    /// TableItemKnittingRangeViewModel class
    /// </summary>
    [DebuggerDisplay("{DebuggerDisplay}")]
    public class TableItemKnittingRangeViewModel : TableItemRefBaseViewModel<TableKnittingRangeViewModel, ITableItemRefKnittingRange>,
        ITableItemKnittingRangeViewModel {
        #region Construction

        /// <summary>
        /// ctor
        /// </summary>
        /// <param name="parentViewModel"></param>
        /// <param name="tableDataItem"></param>
        public TableItemKnittingRangeViewModel(TableKnittingRangeViewModel parentViewModel,
                                               ITableItemRefKnittingRange tableDataItem)
            : base(parentViewModel, tableDataItem) {
            // This subscription lets the data item hold a reference to this view model, so Cleanup
            // must remove it to stop notifications into a discarded instance.
            DataItem.TableItemChanged += OnTableItemChanged;
            // The read-only wrapper is built over the same collection instance, so items added or
            // removed by UpdateSubItems show through it at once; the property initializer has
            // already run here, so the inner collection is never null.
            SubTableItemKnittingRangeCollection = new ReadOnlyObservableCollection<ITableItemKnittingRangeViewModel>(SubTableItemKnittingRanges);
        }

        #endregion construction

        #region Event handling

        /// <summary>
        /// ItemChanged handlers are stored here rather than in a delegate field, and they are fired
        /// once at the end of every OnTableItemChanged call.
        /// </summary>
        private readonly UiWeakEvent itemChangedUiWeakEvent = new UiWeakEvent();

        /// <summary>
        /// Occurs when table item changed.
        /// </summary>
        public event EventHandler<EventArgs<TableItemRefKnittingRangeProperties>> ItemChanged {
            add { itemChangedUiWeakEvent.Add(value); }
            remove { itemChangedUiWeakEvent.Remove(value); }
        }

        #endregion

        #region  data model

        /// <summary>
        /// Setter pattern used by most properties below: the new value is compared with the current
        /// one, and an equal value opens no transaction and leaves DataItem untouched; the setter
        /// raises no PropertyChanged itself, because that comes through OnTableItemChanged.
        /// </summary>
        public Key16 AdditionalYarnColor1Key {
            get { return DataItem.AdditionalYarnColor1Key; }
            set {
                if (!(AdditionalYarnColor1Key.Equals(value))) {
                    // The assignment runs inside the transaction lambda, so the write to the data
                    // item happens within the PatternKnittingRangePropertiesChanged transaction.
                    TransactionManagerHelper.UseTransaction(TransactionId.PatternKnittingRangePropertiesChanged, () => DataItem.AdditionalYarnColor1Key = value);
                }
            }
        }

        /// <summary>
        /// Resolved on every read by scanning the colour table of the shape data view model three
        /// parents up; the result is null when no colour carries this key, so bindings must accept
        /// null.
        /// </summary>
        public IColorItemViewModel AdditionalYarnColor1ViewModel {
            get { return ParentViewModel.ParentViewModel.ParentViewModel.TableColorViewModel.Items.FirstOrDefault(itm => itm.Key.Equals(AdditionalYarnColor1Key)); }
        }

        /// <summary>
        /// Same compare-then-transact pattern as the first additional colour key.
        /// </summary>
        public Key16 AdditionalYarnColor2Key {
            get { return DataItem.AdditionalYarnColor2Key; }
            set {
                if (!(AdditionalYarnColor2Key.Equals(value))) {
                    TransactionManagerHelper.UseTransaction(TransactionId.PatternKnittingRangePropertiesChanged, () => DataItem.AdditionalYarnColor2Key = value);
                }
            }
        }

        /// <summary>
        /// Same three-level lookup as the first additional colour, keyed by the second.
        /// </summary>
        public IColorItemViewModel AdditionalYarnColor2ViewModel {
            get { return ParentViewModel.ParentViewModel.ParentViewModel.TableColorViewModel.Items.FirstOrDefault(itm => itm.Key.Equals(AdditionalYarnColor2Key)); }
        }

        /// <summary>
        /// Same compare-then-transact pattern for the third additional colour key.
        /// </summary>
        public Key16 AdditionalYarnColor3Key {
            get { return DataItem.AdditionalYarnColor3Key; }
            set {
                if (!(AdditionalYarnColor3Key.Equals(value))) {
                    TransactionManagerHelper.UseTransaction(TransactionId.PatternKnittingRangePropertiesChanged, () => DataItem.AdditionalYarnColor3Key = value);
                }
            }
        }

        /// <summary>
        /// Same three-level lookup, keyed by the third additional colour.
        /// </summary>
        public IColorItemViewModel AdditionalYarnColor3ViewModel {
            get { return ParentViewModel.ParentViewModel.ParentViewModel.TableColorViewModel.Items.FirstOrDefault(itm => itm.Key.Equals(AdditionalYarnColor3Key)); }
        }

        /// <summary>
        /// The array is compared by reference with !=, so a new array with equal contents still
        /// writes, while the same array instance, even if changed in place, is skipped.
        /// </summary>
        public IControlDataBaseRw[] ControlData {
            get { return DataItem.ControlData; }
            set {
                if (ControlData != value) {
                    TransactionManagerHelper.UseTransaction(TransactionId.PatternKnittingRangePropertiesChanged, () => DataItem.ControlData = value);
                }
            }
        }

        /// <summary>
        /// Example of the output: with HeightInStitches 12 and LinearHeightInCm null, the text ends
        /// with "HeightInStitches : 12 \t LinearHeightInCm :  ", because String.Format renders a
        /// null argument as empty text.
        /// </summary>
        public string DebuggerDisplay {
            get { return String.Format("{0} {1} : {2} \t {3} : {4} \t {5} : {6} ", typeof(TableItemKnittingRangeViewModel).Name, "Key", Key.Key, "HeightInStitches", HeightInStitches, "LinearHeightInCm", LinearHeightInCm); }
        }

        /// <summary>
        /// Description of KnittingRange
        /// </summary>
        public string Description {
            // The stored value is passed to TranslationManager as a text id on each read, but the
            // setter stores the given string unchanged, and its comparison is against the
            // translated text, so a value equal to the current translation is skipped.
            get { return TranslationManager.GetTextByGID(DataItem.Description); }
            set {
                if (Description != value) {
                    TransactionManagerHelper.UseTransaction(TransactionId.PatternKnittingRangePropertiesChanged, () => DataItem.Description = value);
                }
            }
        }

        /// <summary>
        /// Plain int comparison; the same value opens no transaction.
        /// </summary>
        public int Factor {
            get { return DataItem.Factor; }
            set {
                if (Factor != value) {
                    TransactionManagerHelper.UseTransaction(TransactionId.PatternKnittingRangePropertiesChanged, () => DataItem.Factor = value);
                }
            }
        }

        /// <summary>
        /// Uses the != operator of UnionKeyOrId to decide whether to write.
        /// </summary>
        public UnionKeyOrId FillId {
            get { return DataItem.FillId; }
            set {
                if (FillId != value) {
                    TransactionManagerHelper.UseTransaction(TransactionId.PatternKnittingRangePropertiesChanged, () => DataItem.FillId = value);
                }
            }
        }

        /// <summary>
        /// Resolved on each read through the knitting element view model of the shape data view
        /// model, by the current FillId.
        /// </summary>
        public IKnittingElementItemViewModel FillKnittingElementItemViewModel {
            get { return ParentViewModel.ParentViewModel.ParentViewModel.KnittingElementViewModel.GetKnittingElementViewModel(FillId); }
        }

        /// <summary>
        /// Nullable.Equals treats two nulls as equal, so assigning null when the key is already
        /// null is skipped, while null against a set key counts as a change.
        /// </summary>
        public Key16? HeightByFormulaKey {
            get { return DataItem.HeightByFormulaKey; }
            set {
                if (!(HeightByFormulaKey.Equals(value))) {
                    TransactionManagerHelper.UseTransaction(TransactionId.PatternKnittingRangePropertiesChanged, () => DataItem.HeightByFormulaKey = value);
                }
            }
        }

        /// <summary>
        /// Formula and measurement tables sit two parents up, one level closer than the colour and
        /// stitch length tables; the result is null when no formula item matches.
        /// </summary>
        public ITableItemFormulaViewModel HeightByFormulaViewModel {
            get { return ParentViewModel.ParentViewModel.TableFormulaViewModel.Items.FirstOrDefault(itm => itm.Key.Equals(HeightByFormulaKey)); }
        }

        public Key16? HeightByMeasurementKey {
            get { return DataItem.HeightByMeasurementKey; }
            set {
                if (!(HeightByMeasurementKey.Equals(value))) {
                    TransactionManagerHelper.UseTransaction(TransactionId.PatternKnittingRangePropertiesChanged, () => DataItem.HeightByMeasurementKey = value);
                }
            }
        }

        /// <summary>
        /// Two-level lookup, like the formula one; null when no measurement item matches.
        /// </summary>
        public ITableItemMeasurementViewModel HeightByMeasurementViewModel {
            get { return ParentViewModel.ParentViewModel.TableMeasurementViewModel.Items.FirstOrDefault(itm => itm.Key.Equals(HeightByMeasurementKey)); }
        }

        /// <summary>
        /// Nullable equality: null to null is skipped, and a number replacing null is written.
        /// </summary>
        public int? HeightInStitches {
            get { return DataItem.HeightInStitches; }
            set {
                if (!(HeightInStitches.Equals(value))) {
                    TransactionManagerHelper.UseTransaction(TransactionId.PatternKnittingRangePropertiesChanged, () => DataItem.HeightInStitches = value);
                }
            }
        }

        /// <summary>
        /// Whether a height in stitches worked out from a measurement or formula is rounded up to an even count.
        /// </summary>
        public bool RequiresEvenHeightInStitches { get; set; }

        /// <summary>
        /// Index of KnittingRange
        /// </summary>
        public int Index {
            // Index is stored in the data item and is separate from MainIndex and SubIndex, which
            // are decoded from Key.
            get { return DataItem.Index; }
            set {
                if (Index != value) {
                    TransactionManagerHelper.UseTransaction(TransactionId.PatternKnittingRangePropertiesChanged, () => DataItem.Index = value);
                }
            }
        }

        /// <summary>
        /// Derived from the key on every read, so exactly one of IsMainItem and IsSubItem is true;
        /// for example, a key whose decoded sub number is 0 marks the main item of its main index.
        /// </summary>
        public bool IsMainItem {
            get { return SubIndex == 0; }
        }

        public bool IsRoundedOnTours {
            get { return DataItem.IsRoundedOnTours; }
            set {
                if (IsRoundedOnTours != value) {
                    TransactionManagerHelper.UseTransaction(TransactionId.PatternKnittingRangePropertiesChanged, () => DataItem.IsRoundedOnTours = value);
                }
            }
        }

        public bool IsSubItem {
            get { return SubIndex != 0; }
        }

        /// <summary>
        /// Color of KnittingRange
        /// </summary>
        public DataColor ItemColor {
            get { return DataItem.ItemColor; }
            set {
                if (ItemColor != value) {
                    TransactionManagerHelper.UseTransaction(TransactionId.PatternKnittingRangePropertiesChanged, () => DataItem.ItemColor = value);
                }
            }
        }

        /// <summary>
        /// Nullable enum equality; clearing to null when already null opens no transaction.
        /// </summary>
        public KnittingRangeEnd? KnittingRangeEnd {
            get { return DataItem.KnittingRangeEnd; }
            set {
                if (!(KnittingRangeEnd.Equals(value))) {
                    TransactionManagerHelper.UseTransaction(TransactionId.PatternKnittingRangePropertiesChanged,
                        () => DataItem.KnittingRangeEnd = value);
                }
            }
        }

        /// <summary>
        /// Lifted != on double?: null against null is equal and skipped, and null against a number
        /// counts as a change.
        /// </summary>
        public double? LinearHeightInCm {
            get { return DataItem.LinearHeightInCm; }
            set {
                if (LinearHeightInCm != value) {
                    TransactionManagerHelper.UseTransaction(TransactionId.PatternKnittingRangePropertiesChanged,
                        () => DataItem.LinearHeightInCm = value);
                }
            }
        }

        /// <summary>
        /// Return the MainIndex of the current range
        /// </summary>
        public ushort MainIndex {
            // Decodes Key on every read through GetKnittingRangeTypeMainAndSubNumber and discards
            // the sub number; SubIndex below keeps the other half of the same call.
            get {
                ushort ret, subIndex;
                Key.GetKnittingRangeTypeMainAndSubNumber(out ret, out subIndex);
                return ret;
            }
        }

        /// <summary>
        /// Three parents up from this item, the same object whose colour, stitch length and
        /// knitting element tables the lookups in this class use.
        /// </summary>
        public IShapeDataViewModel ShapeDataViewModel {
            get {
                return ParentViewModel.ParentViewModel.ParentViewModel;
            }
        }

        /// <summary>
        /// Same compare-then-transact pattern; the matching view model is found in a table two
        /// parents up.
        /// </summary>
        public Key16 StitchDensityKey {
            get { return DataItem.StitchDensityKey; }
            set {
                if (!(StitchDensityKey.Equals(value))) {
                    TransactionManagerHelper.UseTransaction(TransactionId.PatternKnittingRangePropertiesChanged, () => DataItem.StitchDensityKey = value);
                }
            }
        }

        /// <summary>
        /// Null when the stitch density table holds no item with this key.
        /// </summary>
        public ITableItemStitchDensityViewModel StitchDensityViewModel {
            get { return ParentViewModel.ParentViewModel.TableStitchDensityViewModel.Items.FirstOrDefault(itm => itm.Key.Equals(StitchDensityKey)); }
        }

        /// <summary>
        /// Front and rear stitch lengths are looked up in the same table, three parents up.
        /// </summary>
        public Key16 StitchLengthFrontKey {
            get { return DataItem.StitchLengthFrontKey; }
            set {
                if (!(StitchLengthFrontKey.Equals(value))) {
                    TransactionManagerHelper.UseTransaction(TransactionId.PatternKnittingRangePropertiesChanged, () => DataItem.StitchLengthFrontKey = value);
                }
            }
        }

        /// <summary>
        /// Null when no stitch length item matches the front key.
        /// </summary>
        public ITableItemStitchLengthViewModel StitchLengthFrontViewModel {
            get { return ParentViewModel.ParentViewModel.ParentViewModel.TableStitchLengthViewModel.Items.FirstOrDefault(itm => itm.Key.Equals(StitchLengthFrontKey)); }
        }

        public Key16 StitchLengthRearKey {
            get { return DataItem.StitchLengthRearKey; }
            set {
                if (!(StitchLengthRearKey.Equals(value))) {
                    TransactionManagerHelper.UseTransaction(TransactionId.PatternKnittingRangePropertiesChanged, () => DataItem.StitchLengthRearKey = value);
                }
            }
        }

        /// <summary>
        /// Same table as the front lookup, keyed by the rear key.
        /// </summary>
        public ITableItemStitchLengthViewModel StitchLengthRearViewModel {
            get { return ParentViewModel.ParentViewModel.ParentViewModel.TableStitchLengthViewModel.Items.FirstOrDefault(itm => itm.Key.Equals(StitchLengthRearKey)); }
        }

        /// <summary>
        /// Same decoding as MainIndex, returning the second out value; 0 here makes IsMainItem
        /// true.
        /// </summary>
        public ushort SubIndex {
            get {
                ushort ret, subIndex;
                Key.GetKnittingRangeTypeMainAndSubNumber(out ret, out subIndex);
                return subIndex;
            }
        }

        /// <summary>
        /// The writable store for sub items, changed only through UpdateSubItems and handed to
        /// Factory.ClearSyncToUiThread in Cleanup; bindings should use the read-only wrapper
        /// instead.
        /// </summary>
        internal AsyncObservableCollection<ITableItemKnittingRangeViewModel> SubTableItemKnittingRanges { get; } = new AsyncObservableCollection<ITableItemKnittingRangeViewModel>();

        public ReadOnlyObservableCollection<ITableItemKnittingRangeViewModel> SubTableItemKnittingRangeCollection { get; }

        /// <summary>
        /// The related KnittingRangeTable
        /// </summary>
        public ITableKnittingRangeViewModel TableKnittingRangeViewModel {
            // Returns the parent table under its interface type.
            get { return ParentViewModel; }
        }

        /// <summary>
        /// Same compare-then-transact pattern; the lookup below uses the colour table three parents
        /// up.
        /// </summary>
        public Key16 YarnColorKey {
            get { return DataItem.YarnColorKey; }
            set {
                if (!(YarnColorKey.Equals(value))) {
                    TransactionManagerHelper.UseTransaction(TransactionId.PatternKnittingRangePropertiesChanged, () => DataItem.YarnColorKey = value);
                }
            }
        }

        /// <summary>
        /// Null when no colour carries the yarn colour key.
        /// </summary>
        public IColorItemViewModel YarnColorViewModel {
            get { return ParentViewModel.ParentViewModel.ParentViewModel.TableColorViewModel.Items.FirstOrDefault(itm => itm.Key.Equals(YarnColorKey)); }
        }

        #region language base

        /// <summary>
        /// Description is translated at read time, so a language switch only shows in the UI once
        /// Description is re-notified here, before the base handling runs.
        /// </summary>
        public override void OnLanguageChanged() {
            OnPropertyChanged(() => this.Description);
            base.OnLanguageChanged();
        }

        #endregion //language base

        /// <summary>
        /// Returns the placements that use this knitting range
        /// </summary>
        /// <returns></returns>
        public IList<IKnittingRangePlacementDataViewModel> GetKnittingRangeUsages() {
            // The parent's lookup answers for this item; when it has no entry, a fresh empty list
            // is returned that is not stored anywhere, so adding to it registers nothing.
            return ParentViewModel.GetLookupEntry(this) ?? new List<IKnittingRangePlacementDataViewModel>();
        }

        /// <summary>
        /// Returns main item which main index is identical to the item's main index
        /// </summary>
        /// <returns></returns>
        public ITableItemKnittingRangeViewModel GetMainItem() {
            // Delegates to the parent table, which finds the item sharing this item's main index.
            return ParentViewModel.GetMainItem(this);
        }

        /// <summary>
        /// These pass-through ids write straight to DataItem, with no equality check, no
        /// transaction and no case in OnTableItemChanged.
        /// </summary>
        public Key16? StartSyringeId { get { return DataItem.StartSyringeId; } set { DataItem.StartSyringeId = value; } }

        public Key16? EndSyringeId { get { return DataItem.EndSyringeId; } set { DataItem.EndSyringeId = value; } }

        public Key16 YarnId { get { return DataItem.YarnId; } set { DataItem.YarnId = value; } }

        public Key16 YarnCarrierId { get { return DataItem.YarnCarrierId; } set { DataItem.YarnCarrierId = value; } }

        public Key16 TakeDownId { get { return DataItem.TakeDownId; } set { DataItem.TakeDownId = value; } }

        public Key16 SpeedId { get { return DataItem.SpeedId; } set { DataItem.SpeedId = value; } }

        /// <summary>
        /// Held only on this view model, not in the data item, and changes raise no notification.
        /// </summary>
        public double? NumberOfKnittingCourses { get; set; }

        public Key16? BindOffStartEdge { get; set; }

        public Key16? BindOffEndEdge { get; set; }

        /// <summary>
        /// False: a knitting range of this table holds no mirror range.
        /// </summary>
        public bool IsMirroring => false;

        /// <summary>
        /// Always null, matching IsMirroring being false.
        /// </summary>
        public ITableItemKnittingRangeViewModel TableItemMirrorKnittingRangeViewModel => null;

        /// <summary>
        /// Each read fetches the usages again; for usages [A, B, C] the top piece is A's and the
        /// bottom piece (next property) is C's, and both are null when there are no usages.
        /// </summary>
        public ITableItemFabricPieceViewModel TopTableItemFabricPieceViewModel =>
            GetKnittingRangeUsages().Select(usage => usage.TableItemPositionInfoBaseViewModel.SingleShapeViewModel.FabricPieceViewModel).FirstOrDefault();

        public ITableItemFabricPieceViewModel BottomTableItemFabricPieceViewModel =>
            GetKnittingRangeUsages().Select(usage => usage.TableItemPositionInfoBaseViewModel.SingleShapeViewModel.FabricPieceViewModel).LastOrDefault();

        /// <summary>
        /// Removes the subscription made in the constructor before releasing the sub-item
        /// collection.
        /// </summary>
        public override void Cleanup() {
            DataItem.TableItemChanged -= OnTableItemChanged;

            Factory.ClearSyncToUiThread(SubTableItemKnittingRanges);
        }

        /// <summary>
        /// Gives the same text as DebuggerDisplay, so logs and the debugger show identical
        /// summaries.
        /// </summary>
        public override string ToString() {
            return DebuggerDisplay;
        }

        /// <summary>
        /// adds or removes sub items
        /// </summary>
        /// <param name="changeType"></param>
        /// <param name="changedItem"></param>
        public void UpdateSubItems(TableChangeType changeType, TableItemKnittingRangeViewModel changedItem) {
            // Added appends the changed item and Removed takes it out; any other change type
            // leaves the sub-item list unchanged.
            switch(changeType) {
                case TableChangeType.Added:
                    SubTableItemKnittingRanges.Add(changedItem);
                    break;
                case TableChangeType.Removed:
                    SubTableItemKnittingRanges.Remove(changedItem);
                    break;
            }
        }

        /// <summary>
        /// Maps each reported property to PropertyChanged; for key properties the matching lookup
        /// view model is notified too, since it is derived from the key on read.
        /// </summary>
        private void OnTableItemChanged(object sender, EventArgs<TableItemRefKnittingRangeProperties> eventArgs) {
            // An argument with no case here raises no PropertyChanged but still reaches
            // ItemChanged below.
            switch(eventArgs.Argument) {
                // Only Key itself is notified; MainIndex, SubIndex, IsMainItem and IsSubItem are
                // also read from the key but get no separate notification here.
                case TableItemRefKnittingRangeProperties.Key:
                    OnPropertyChanged(() => Key);
                    break;
                case TableItemRefKnittingRangeProperties.IsUsed:
                    OnPropertyChanged(() => IsUsed);
                    break;
                case TableItemRefKnittingRangeProperties.IsUsedForSave:
                    OnPropertyChanged(() => IsUsedForSave);
                    break;
                case TableItemRefKnittingRangeProperties.Factor:
                    OnPropertyChanged(() => Factor);
                    break;
                case TableItemRefKnittingRangeProperties.FillId:
                    OnPropertyChanged(() => FillId);
                    OnPropertyChanged(() => FillKnittingElementItemViewModel);
                    break;
                case TableItemRefKnittingRangeProperties.HeightByMeasurementKey:
                    OnPropertyChanged(() => HeightByMeasurementKey);
                    OnPropertyChanged(() => HeightByMeasurementViewModel);
                    break;
                case TableItemRefKnittingRangeProperties.HeightByFormulaKey:
                    OnPropertyChanged(() => HeightByFormulaKey);
                    OnPropertyChanged(() => HeightByFormulaViewModel);
                    break;
                case TableItemRefKnittingRangeProperties.HeightInStitches:
                    OnPropertyChanged(() => HeightInStitches);
                    break;
                case TableItemRefKnittingRangeProperties.KnittingRangeEnd:
                    OnPropertyChanged(() => KnittingRangeEnd);
                    break;
                case TableItemRefKnittingRangeProperties.IsRoundedOnTours:
                    OnPropertyChanged(() => IsRoundedOnTours);
                    break;
                case TableItemRefKnittingRangeProperties.LinearHeightInCm:
                    OnPropertyChanged(() => LinearHeightInCm);
                    break;
                case TableItemRefKnittingRangeProperties.StitchDensityKey:
                    OnPropertyChanged(() => StitchDensityKey);
                    OnPropertyChanged(() => StitchDensityViewModel);
                    break;
                case TableItemRefKnittingRangeProperties.StitchLengthFrontKey:
                    OnPropertyChanged(() => StitchLengthFrontKey);
                    OnPropertyChanged(() => StitchLengthFrontViewModel);
                    break;
                case TableItemRefKnittingRangeProperties.StitchLengthRearKey:
                    OnPropertyChanged(() => StitchLengthRearKey);
                    OnPropertyChanged(() => StitchLengthRearViewModel);
                    break;
                case TableItemRefKnittingRangeProperties.YarnColorKey:
                    OnPropertyChanged(() => YarnColorKey);
                    OnPropertyChanged(() => YarnColorViewModel);
                    break;
                case TableItemRefKnittingRangeProperties.AdditionalYarnColor1Key:
                    OnPropertyChanged(() => AdditionalYarnColor1Key);
                    OnPropertyChanged(() => AdditionalYarnColor1ViewModel);
                    break;
                case TableItemRefKnittingRangeProperties.AdditionalYarnColor2Key:
                    OnPropertyChanged(() => AdditionalYarnColor2Key);
                    OnPropertyChanged(() => AdditionalYarnColor2ViewModel);
                    break;
                case TableItemRefKnittingRangeProperties.AdditionalYarnColor3Key:
                    OnPropertyChanged(() => AdditionalYarnColor3Key);
                    OnPropertyChanged(() => AdditionalYarnColor3ViewModel);
                    break;
                case TableItemRefKnittingRangeProperties.ControlData:
                    OnPropertyChanged(() => ControlData);
                    break;
                case TableItemRefKnittingRangeProperties.ItemColor:
                    OnPropertyChanged(() => ItemColor);
                    break;
                case TableItemRefKnittingRangeProperties.Index:
                    OnPropertyChanged(() => Index);
                    break;
                case TableItemRefKnittingRangeProperties.Description:
                    OnPropertyChanged(() => Description);
                    break;
            }
            // Fires after the property notifications, for every argument, with this view model as
            // sender and a new args object carrying the same property value.
            itemChangedUiWeakEvent.FireEvent(this, new EventArgs<TableItemRefKnittingRangeProperties>(eventArgs.Argument));
        }

        #endregion data model

        /// <summary> Kept as set. </summary>
        public Lanvemex.Components.Data.Key16 StartRowFormulaOrI { get; set; }

        /// <summary> Kept as set. </summary>
        public Lanvemex.Components.Data.Key16 EndRowFormulaOrI { get; set; }

        /// <summary> Kept as set. </summary>
        public Lanvemex.Components.Data.Key16 StitchChangeCountFormulaOrI { get; set; }

        /// <summary> Kept as set. </summary>
        public Lanvemex.Components.Data.Key16? StitchCountUnknownOrCountTo { get; set; }

        /// <summary> Kept as set. </summary>
        public Lanvemex.Components.Data.Key16? StitchInterval { get; set; }

        /// <summary> Kept as set. </summary>
        public Lanvemex.Components.Data.Key16 StitchIntervalFormulaOrI { get; set; }

        /// <summary> Kept as set. </summary>
        public Lanvemex.Components.Data.Key16 RangeNeedleOpertationFormulaOrI { get; set; }

        /// <summary> Kept as set. </summary>
        public Lanvemex.Components.Data.Key16 StitchPositionFromFormulaOrI { get; set; }

        /// <summary> Kept as set. </summary>
        public Lanvemex.Components.Data.Key16 StitchPositionToFormulaOrI { get; set; }
        /// <summary>The user's key of the range, kept as set.</summary>
        public Key16 UserKey { get; set; }

        /// <summary>The number of the range's target row, kept as set.</summary>
        public int TargetRowNumber { get; set; }

        /// <summary>The colour keys a margin of the range counts its courses for, kept as set.</summary>
        public Key16 Left { get; set; }

        /// <summary>
        /// Kept as set like Left, held only on this view model and not in the data item.
        /// </summary>
        public Key16 Right { get; set; }

        /// <summary>
        /// Kept as set, held only on this view model, with no change notification.
        /// </summary>
        public Key16 Center { get; set; }
    }
}

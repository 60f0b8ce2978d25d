/*
 * Represents one entry of the stitch-length table for the UI. The entry's type and Np index are
 * read from the data item and written inside transactions, and its nodes are wrapped in child view
 * models. New nodes are seeded with one gauge value per gauge of the main node. The constructor
 * subscribes to DataItem.TableItemChanged, and Cleanup removes that subscription before the base
 * cleanup. Data-item changes become PropertyChanged notifications, then this item's ItemChanged
 * event, then a call to the parent table's FireItemChangeEvent. CompareTo orders Index entries
 * ahead of Direct ones.
 */
using System;
using System.Diagnostics;
using System.Linq;
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData.Tables;
using Lanvemex.Components.Infrastructure;

namespace Lanvemex.Components.ViewModelFactory
{
    /// <summary>
    /// Repository item
    /// </summary>
    [DebuggerDisplay("{DebuggerDisplay}")]
    public class TableItemStitchLengthViewModel : TableItemRefParameterBaseViewModel<TableStitchLengthViewModel, ITableItemRefStitchLength, ITableItemNodeStitchLengthViewModel, ITableItemRefNodeStitchLength>,
                                                  ITableItemStitchLengthViewModel
    {
        #region Lazy loaded Statics

        #endregion

        #region fields

        /// <summary>
        /// Holds the ItemChanged subscribers; OnTableItemChanged fires it after the matching
        /// PropertyChanged.
        /// </summary>
        private readonly UiWeakEvent itemChangedUiWeakEvent = new UiWeakEvent();

        #endregion

        #region Constructor

        /// <summary>
        /// Standard constructor
        /// </summary>
        /// <param name="parentViewModel"></param>
        /// <param name="tableDataItem"></param>
        public TableItemStitchLengthViewModel(TableStitchLengthViewModel parentViewModel, ITableItemRefStitchLength tableDataItem)
            : base(parentViewModel, tableDataItem)
        {
            DataItem.TableItemChanged += OnTableItemChanged;
        }

        /// <summary>
        /// 	Creates the node.
        /// </summary>
        /// <param name = "designRegionKey">The region key of the new node</param>
        /// <returns>The created node item</returns>
        public override ITableItemRefNodeStitchLength CreateNode(Key16 designRegionKey)
        {
            // The base class creates the node first; the loop below then fills in its gauge
            // values.
            var node = base.CreateNode(designRegionKey);

            // Copies the gauge set of MainNodeViewModel: if it lists three gauges, the new node
            // receives three gauge values, each created for one GaugeId and then added. An empty
            // collection leaves the node without gauge values.
            foreach (var gaugeViewModel in this.MainNodeViewModel.GaugeNpMmValueViewModelCollection)
            {
                var gaugeNpMmValue = node.CreateGaugeNpMmValue(gaugeViewModel.GaugeId);
                node.AddGaugeNpMmValue(gaugeNpMmValue);
            }

            return node;
        }

        #endregion

        #region Properties

        public string DebuggerDisplay
        {
            get
            {
                // Produces text such as "TableItemStitchLengthViewModel Key : 5" from Key.Key;
                // ToString returns the same text.
                return String.Format("{0} {1} : {2}", typeof(TableItemStitchLengthViewModel).Name, "Key", Key.Key);
            }
        }

        public override string IndicatorText
        {
            get
            {
                // Direct entries show no indicator. Index entries show their Np index, or "?" while
                // it is unset. Any other type returns null, not an empty string.
                switch (this.ItemType)
                {
                    case TableItemStitchLengthType.Direct:
                        return string.Empty;
                    case TableItemStitchLengthType.Index:
                        // An index of 12, for example, is shown as "12".
                        if (this.NpIndex != null)
                            return this.NpIndex.ToString();
                        return "?";
                    default:
                        return null;
                }
            }
        }

        /// <summary>
        /// Item type
        /// </summary>
        public TableItemStitchLengthType ItemType
        {
            get { return DataItem.ItemType; }
            set
            {
                // Equal values are skipped so no transaction opens; the PropertyChanged for
                // ItemType comes from OnTableItemChanged, not from this setter.
                if (this.ItemType != value)
                    TransactionManagerHelper.UseTransaction((TransactionId)60060, () => DataItem.ItemType = value);
            }
        }

        /// <summary>
        /// Np index
        /// </summary>
        public Nullable<ushort> NpIndex
        {
            get { return DataItem.NpIndex; }
            set
            {
                // Same guard for the nullable index: assigning null when it is already null does
                // nothing.
                if (NpIndex != value)
                    TransactionManagerHelper.UseTransaction((TransactionId)60060, () => DataItem.NpIndex = value);
            }
        }

        #endregion

        #region members

        /// <summary>
        /// Entries of equal type are ordered by the base comparison. Otherwise Index sorts
        /// before Direct. A type other than these two, or a different object type, falls through to the
        /// base comparison.
        /// </summary>
        public override int CompareTo(object obj)
        {
            if (obj is TableItemStitchLengthViewModel)
            {
                var item = (TableItemStitchLengthViewModel)obj;
                // Entries of the same type defer to the base ordering, so Index entries stay
                // ordered among themselves by it.
                if (ItemType == item.ItemType)
                    return base.CompareTo(obj);
                // Decides by this entry's type alone: an Index entry compared with a Direct one
                // returns -1 and the reverse returns 1, so sorting puts Index entries ahead of
                // Direct ones.
                switch (ItemType)
                {
                    case TableItemStitchLengthType.Direct:
                        return 1;
                    case TableItemStitchLengthType.Index:
                        return -1;
                }
            }
            return base.CompareTo(obj);
        }

        public event EventHandler<EventArgs<TableItemRefStitchLengthProperties>> ItemChanged
        {
            add
            {
                itemChangedUiWeakEvent.Add(value);
            }
            remove
            {
                itemChangedUiWeakEvent.Remove(value);
            }
        }

        public override void Cleanup()
        {
            DataItem.TableItemChanged -= OnTableItemChanged;
            // Removes this class's handler before the base cleanup runs.
            base.Cleanup();
        }

        public override string ToString()
        {
            return DebuggerDisplay;
        }

        /// <summary>
        /// Called after a node has been added.
        /// </summary>
        /// <param name="newItem">The added node</param>
        /// <param name="initial">True if this is the initial event. False otherwise</param>
        protected override ITableItemNodeStitchLengthViewModel OnNodeAdded(ITableItemRefNodeStitchLength newItem, bool initial)
        {
            // Reference check against the existing node view models: a node that is already
            // wrapped returns null and adds nothing.
            if (NodeViewModels.All(itm => itm.NodeItem != newItem))
            {
                var newModel = new TableItemNodeStitchLengthViewModel(this, newItem);
                // The initial fill adds directly to NodeViewModels; later nodes are handed to
                // Factory.AddSyncToUiThread.
                if (initial)
                    NodeViewModels.Add(newModel);
                else
                    Factory.AddSyncToUiThread(NodeViewModels, newModel);

                return newModel;
            }
            return null;
        }

        #endregion

        #region private members

        private void OnTableItemChanged(object sender, EventArgs<TableItemRefStitchLengthProperties> e)
        {
            // Arguments not listed here raise no PropertyChanged but still reach ItemChanged and
            // the parent table.
            switch (e.Argument)
            {
                case TableItemRefStitchLengthProperties.Key:
                    OnPropertyChanged(() => Key);
                    break;
                case TableItemRefStitchLengthProperties.IsUsed:
                    OnPropertyChanged(() => IsUsed);
                    break;
                case TableItemRefStitchLengthProperties.IsUsedForSave:
                    OnPropertyChanged(() => IsUsedForSave);
                    break;
                case TableItemRefStitchLengthProperties.ItemColor:
                    OnPropertyChanged(() => ItemColor);
                    break;
                case TableItemRefStitchLengthProperties.IsFavorite:
                    OnPropertyChanged(() => IsFavorite);
                    break;
                case TableItemRefStitchLengthProperties.IsOverwritable:
                    OnPropertyChanged(() => IsOverwritable);
                    break;
                case TableItemRefStitchLengthProperties.SortIndex:
                    OnPropertyChanged(() => SortIndex);
                    break;
                case TableItemRefStitchLengthProperties.ItemType:
                    OnPropertyChanged(() => ItemType);
                    break;
                case TableItemRefStitchLengthProperties.NpIndex:
                    OnPropertyChanged(() => NpIndex);
                    break;
                case TableItemRefStitchLengthProperties.IsUsedInSintralFunction:
                    OnPropertyChanged(() => IsUsedInSintralFunction);
                    break;
                case TableItemRefStitchLengthProperties.IsInSetup:
                    OnPropertyChanged(() => IsInSetup);
                    break;
            }
            this.itemChangedUiWeakEvent.FireEvent(this, new EventArgs<TableItemRefStitchLengthProperties>(e.Argument));

            // Lets the table raise its own ItemChanged with this entry and the property, through
            // TableStitchLengthViewModel.FireItemChangeEvent.
            ParentViewModel.FireItemChangeEvent(this, new EventArgs<TableItemRefStitchLengthProperties>(e.Argument));
        }

        #endregion
    }
}

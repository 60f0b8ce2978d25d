/*
 * Wraps one stitch-length node for the UI. It shows the node's stored short value as a double
 * divided by ten, and writes edits back inside a transaction. The constructor subscribes to the
 * node's NodeChanged event and Cleanup removes that subscription, so Cleanup must run before the
 * view model is dropped to release the node's hold on it. Each node change raises PropertyChanged
 * for the matching property and is then relayed to this view model's own NodeChanged event.
 */
using System;
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData.Tables;
using Lanvemex.Components.Infrastructure;

namespace Lanvemex.Components.ViewModelFactory
{
    /// <summary>
    /// Viewmodel for the sinlge node.
    /// </summary>
    public class TableItemNodeStitchLengthSecondViewModel : TableItemNodeBaseViewModel<ITableItemRefNodeStitchLengthSecond>, ITableItemNodeStitchLengthSecondViewModel
    {
        #region Lazy loaded Statics

        #endregion

        #region fields

        /// <summary>
        /// Holds the NodeChanged subscribers; OnNodeChanged fires it after the matching
        /// PropertyChanged has been raised.
        /// </summary>
        private readonly UiWeakEvent itemChangedUiWeakEvent = new UiWeakEvent();

        #endregion

        #region Constructor

        /// <summary>
        /// Standardconstructor
        /// </summary>
        /// <param name="parentViewModel"></param>
        /// <param name="node"></param>
        public TableItemNodeStitchLengthSecondViewModel(TableItemStitchLengthSecondViewModel parentViewModel, ITableItemRefNodeStitchLengthSecond node)
            : base(node)
        {
            ParentViewModel = parentViewModel;

            NodeItem.NodeChanged += OnNodeChanged;
        }

        #endregion

        /// <summary>
        /// Gets the parent viewmodel.
        /// </summary>
        public TableItemStitchLengthSecondViewModel ParentViewModel { get; }

        #region Properties

        /// <summary>
        /// Gets or sets the value.
        /// </summary>
        public double? Value
        {
            get
            {
                var valueDataItem = NodeItem.Value;
                if (valueDataItem == null)
                    return null;

                // The node stores tenths as a short: a stored 23 reads back as 2.3, and a null
                // stored value gives null.
                return valueDataItem.Value / 10.0;
            }

            set
            {
                // Compares against the getter's scaled-back value, so a value that already matches
                // the stored tenths opens no transaction.
                if (this.Value != value)
                {
                    short? valueDataItem = null;
                    if (value != null)
                    {
                        // Scales to tenths and rounds with Math.Round's default to-even rule: 2.25
                        // becomes 22.5, is stored as 22 and reads back as 2.2.
                        valueDataItem = (short)Math.Round(value.Value * 10);
                    }

                    // The write runs through UseTransaction with the same id the other setters in
                    // these view models use; a null value clears the stored value.
                    TransactionManagerHelper.UseTransaction((TransactionId)60060, () => NodeItem.Value = valueDataItem);
                }
            }
        }

        #endregion

        #region members

        /// <summary>
        /// Event hook when the node has changed
        /// </summary>
        public event EventHandler<EventArgs<TableItemRefNodeStitchLengthSecondProperties>> NodeChanged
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
            NodeItem.NodeChanged -= OnNodeChanged;
        }
        #endregion

        #region private members

        /// <summary>
        /// Arguments other than the three listed properties raise no PropertyChanged but are still
        /// forwarded to NodeChanged subscribers below.
        /// </summary>
        private void OnNodeChanged(object sender, EventArgs<TableItemRefNodeStitchLengthSecondProperties> e)
        {
            switch (e.Argument)
            {
                case TableItemRefNodeStitchLengthSecondProperties.RegionKey:
                    OnPropertyChanged(() => RegionKey);
                    break;
                case TableItemRefNodeStitchLengthSecondProperties.Description:
                    OnPropertyChanged(() => Description);
                    break;
                case TableItemRefNodeStitchLengthSecondProperties.Value:
                    OnPropertyChanged(() => Value);
                    break;
            }

            this.itemChangedUiWeakEvent.FireEvent(this, new EventArgs<TableItemRefNodeStitchLengthSecondProperties>(e.Argument));
        }

        #endregion
    }
}

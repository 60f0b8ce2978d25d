/*
 * Wraps one reclaiming node for the UI. Value shows the node's stored short in tenths as a double
 * and writes edits back inside a table-item transaction. The constructor subscribes to the node's
 * NodeChanged. OnNodeChanged turns each node change into PropertyChanged for Description or Value
 * and then re-raises it through this view model's NodeChanged. Cleanup detaches that subscription.
 */
#region Using Directives

using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData.Tables;
using Lanvemex.Components.Infrastructure;
using System;

#endregion

namespace Lanvemex.Components.ViewModelFactory
{
    #region Type: TableItemNodeReclaimingViewModel

    /// <summary>
    /// Representing ViewModel for a node of a needle bar reclaiming table item
    /// </summary>
    public class TableItemNodeReclaimingViewModel : TableItemNodeBaseViewModel<ITableItemRefNodeReclaiming>, ITableItemNodeReclaimingViewModel
    {
        #region Events

        /// <summary>
        /// Holds the handlers of the public NodeChanged event below, which forwards add and remove
        /// to it.
        /// </summary>
        private readonly UiWeakEvent itemChangedUiWeakEvent = new UiWeakEvent();

        #endregion

        #region Constructors

        public TableItemNodeReclaimingViewModel(TableItemReclaimingViewModel parentViewModel, ITableItemRefNodeReclaiming node) : base(node)
        {
            ParentViewModel = parentViewModel;
            NodeItem.NodeChanged += OnNodeChanged;
        }

        #endregion

        #region Properties

        public TableItemReclaimingViewModel ParentViewModel { get; private set; }

        public double? Value
        {
            get
            {
                short? result = NodeItem.Value;
                // The node stores tenths, so 12 reads as 1.2, and a null node value stays null.
                return result.HasValue ? result.Value / 10d : null;
            }
            set
            {
                // An equal value opens no transaction. The setter raises no PropertyChanged
                // itself; that arrives through OnNodeChanged once the node reports the change.
                if (Value != value)
                {
                    short? newValue = null;
                    if (value != null)
                    {
                        // Scales to tenths and rounds with Math.Round's default round-to-even
                        // rule. For example, 1.25 gives 12.5, which rounds to 12, so the value
                        // reads back as 1.2.
                        newValue = (short)Math.Round(value.Value * 10);
                    }

                    TransactionManagerHelper.UseTransaction(TransactionId.TableItemViewModel,
                        () => NodeItem.Value = newValue);
                }
            }
        }
        #endregion

        #region Events

        public event EventHandler<EventArgs<TableItemRefNodeReclaimingProperties>> NodeChanged
        {
            add { itemChangedUiWeakEvent.Add(value); }
            remove { itemChangedUiWeakEvent.Remove(value); }
        }

        #endregion

        #region Methods

        public override void Cleanup()
        {
            // Without this, the node keeps a reference to this view model and keeps calling
            // OnNodeChanged.
            NodeItem.NodeChanged -= OnNodeChanged;
        }

        #endregion

        #region Private Methods

        private void OnNodeChanged(object sender, EventArgs<TableItemRefNodeReclaimingProperties> e)
        {
            switch (e.Argument)
            {
                case TableItemRefNodeReclaimingProperties.Description:
                    OnPropertyChanged(() => Description);
                    break;
                case TableItemRefNodeReclaimingProperties.Value:
                    OnPropertyChanged(() => Value);
                    break;
            }

            // Fired for every changed property, including values the switch above does not map.
            itemChangedUiWeakEvent.FireEvent(this, new EventArgs<TableItemRefNodeReclaimingProperties>(e.Argument));
        }

        #endregion
    }
    #endregion
}

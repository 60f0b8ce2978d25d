/*
 * Wraps one cycle node for the UI, exposing its Value and writing edits back through a
 * transaction. The constructor subscribes to the node's NodeChanged, which is turned into
 * property-change notifications and a weak NodeChanged event, and Cleanup detaches it again.
 */
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData.Tables;
using Lanvemex.Components.Infrastructure;
using System;
using System.Linq.Expressions;

namespace Lanvemex.Components.ViewModelFactory
{
    public class TableItemNodeCycleViewModel : TableItemNodeBaseViewModel<ITableItemRefNodeCycle>, ITableItemNodeCycleViewModel
    {
        public TableItemNodeCycleViewModel(TableItemCycleViewModel parentViewModel, ITableItemRefNodeCycle node)
            : base(node)
        {
            ParentViewModel = parentViewModel;
            NodeItem.NodeChanged += OnNodeChanged;
        }

        public TableItemCycleViewModel ParentViewModel { get; }

        /// <summary>
        /// Intensity node (value)
        /// </summary>
        public ushort? Value
        {
            get { return NodeItem.Value; }
            set
            {
                // The lifted comparison on ushort? treats two nulls as equal and null versus a
                // number as different, so only real changes, including to or from null, open a
                // transaction.
                if (!(Value == value))
                {
                    TransactionManagerHelper.UseTransaction(TransactionId.TableItemRefNodeCyclePropertiesViewModelProcessor, () => NodeItem.Value = value);
                }
            }
        }

        #region eventhandling

        readonly UiWeakEvent itemChangedUiWeakEvent = new UiWeakEvent();

        /// <summary>
        /// Raised when TableItem property in base class has changed
        /// </summary>
        public event EventHandler<EventArgs<TableItemRefNodeCycleProperties>> NodeChanged
        {
            add { itemChangedUiWeakEvent.Add(value); }
            remove { itemChangedUiWeakEvent.Remove(value); }
        }

        /// <summary>
        /// Description and Value raise PropertyChanged for bindings; any other argument raises
        /// none, but NodeChanged is still forwarded with the same argument.
        /// </summary>
        private void OnNodeChanged(object sender, EventArgs<TableItemRefNodeCycleProperties> e)
        {
            switch (e.Argument)
            {
                case TableItemRefNodeCycleProperties.Description: OnPropertyChanged(() => Description); break;
                case TableItemRefNodeCycleProperties.Value: OnPropertyChanged(() => Value); break;
            }

            // fire event
            itemChangedUiWeakEvent.FireEvent(this, new EventArgs<TableItemRefNodeCycleProperties>(e.Argument));
        }

        #endregion

        public override void Cleanup()
        {
            // Detaching stops the node from calling back into this view model once it is
            // discarded.
            NodeItem.NodeChanged -= OnNodeChanged;
        }
    }
}

/*
 * Wraps one node of a take-down auxiliary table entry for binding, reading each value straight
 * from the node and writing changes back through a parameter-update transaction. The constructor
 * subscribes to the node's NodeChanged event. OnNodeChanged turns each node change into property
 * notices for the matching bound properties, then re-raises it on this view model's own
 * NodeChanged event. Cleanup must be called when the view model is dropped, because it is the only
 * place the node subscription is removed.
 */
namespace Lanvemex.Components.ViewModelFactory
{
    using System;
    using System.Linq;
    using System.Linq.Expressions;
    using Data;
    using Data.PatternData.Tables;
    using Infrastructure;

    public class TableItemNodeTakeDownAuxiliaryViewModel :
        TableItemNodeBaseViewModel<ITableItemRefNodeTakeDownAuxiliary>,
        ITableItemNodeTakeDownAuxiliaryViewModel
    {
        /// <summary>
        /// Holds the subscribers of the public NodeChanged event; OnNodeChanged is the only code
        /// that fires it.
        /// </summary>
        private readonly UiWeakEvent itemChangedUiWeakEvent = new UiWeakEvent();

        public TableItemNodeTakeDownAuxiliaryViewModel(TableItemTakeDownAuxiliaryViewModel parentViewModel,
            ITableItemRefNodeTakeDownAuxiliary node) : base(node)
        {
            this.ParentViewModel = parentViewModel;
            // Pairs with the removal in Cleanup; until Cleanup runs, the node keeps a handler that
            // points at this view model.
            this.NodeItem.NodeChanged += this.OnNodeChanged;
        }

        public TableItemTakeDownAuxiliaryViewModel ParentViewModel { get; }

        public byte? Pressure
        {
            get => this.NodeItem.Pressure;
            set
            {
                // Comparing first means assigning the current value opens no transaction and
                // writes nothing, for example 5 when Pressure is already 5, or null when it is
                // null. Null against 5 counts as a change. The same check guards the other setters
                // below.
                if (this.Pressure != value)
                {
                    TransactionManagerHelper.UseTransaction(TransactionId.TransactionParameterUpdate, () =>
                        this.NodeItem.Pressure = value);
                }
            }
        }

        public byte? RotationSpeed
        {
            get => this.NodeItem.RotationSpeed;
            set
            {
                if (this.RotationSpeed != value)
                {
                    TransactionManagerHelper.UseTransaction(TransactionId.TransactionParameterUpdate,
                        () => this.NodeItem.RotationSpeed = value);
                }
            }
        }

        public byte? SystemNumber
        {
            get => this.NodeItem.SystemNumber;
            set
            {
                if (this.SystemNumber != value)
                {
                    TransactionManagerHelper.UseTransaction(TransactionId.TransactionParameterUpdate,
                        () => this.NodeItem.SystemNumber = value);
                }
            }
        }

        public TakeDownAuxiliaryOpenInstruction? TakeDownAuxiliaryOpenInstruction
        {
            get => this.NodeItem.TakeDownAuxiliaryOpenInstruction;
            set
            {
                if (this.TakeDownAuxiliaryOpenInstruction != value)
                {
                    TransactionManagerHelper.UseTransaction(TransactionId.TransactionParameterUpdate,
                        () => this.NodeItem.TakeDownAuxiliaryOpenInstruction = value);
                }
            }
        }

        /// <summary>
        /// Looked up anew on every read: the first item of the factory's open-instruction list
        /// whose Value equals the current instruction, or null when none matches. This is why
        /// OnNodeChanged announces it together with TakeDownAuxiliaryOpenInstruction.
        /// </summary>
        public ITakeDownAuxiliaryOpenInstructionItemViewModel TakeDownAuxiliaryOpenInstructionViewModel =>
            ViewModel.Factory.GetTakeDownAuxiliaryOpenInstructionViewModel().Items.FirstOrDefault(itm =>
                itm.Value == this.TakeDownAuxiliaryOpenInstruction);

        public event EventHandler<EventArgs<TableItemRefNodeTakeDownAuxiliaryProperties>> NodeChanged
        {
            add => this.itemChangedUiWeakEvent.Add(value);
            remove => this.itemChangedUiWeakEvent.Remove(value);
        }

        public override void Cleanup()
        {
            this.NodeItem.NodeChanged -= this.OnNodeChanged;
        }

        private void OnNodeChanged(object sender,
            EventArgs<TableItemRefNodeTakeDownAuxiliaryProperties> e)
        {
            // Turns a node property change into a property change notice for the matching bound
            // property.
            switch (e.Argument)
            {
                case TableItemRefNodeTakeDownAuxiliaryProperties.Description:
                    this.OnPropertyChanged(() => this.Description);
                    break;
                case TableItemRefNodeTakeDownAuxiliaryProperties.TakeDownAuxiliaryOpenInstruction:
                    this.OnPropertyChanged(() => this.TakeDownAuxiliaryOpenInstruction);
                    this.OnPropertyChanged(() => this.TakeDownAuxiliaryOpenInstructionViewModel);
                    break;
                case TableItemRefNodeTakeDownAuxiliaryProperties.RotationSpeed:
                    this.OnPropertyChanged(() => this.RotationSpeed);
                    break;
                case TableItemRefNodeTakeDownAuxiliaryProperties.Pressure:
                    this.OnPropertyChanged(() => this.Pressure);
                    break;
                case TableItemRefNodeTakeDownAuxiliaryProperties.SystemNumber:
                    this.OnPropertyChanged(() => this.SystemNumber);
                    break;
            }

            // Runs for every argument, including ones the switch ignores, so subscribers see all
            // node changes with this view model as sender instead of the node.
            this.itemChangedUiWeakEvent.FireEvent(this, new EventArgs<TableItemRefNodeTakeDownAuxiliaryProperties>(e.Argument));
        }
    }
}

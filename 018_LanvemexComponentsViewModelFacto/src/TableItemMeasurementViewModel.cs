/*
 * Presents one measurement row to the UI, mirroring the formula item view model but without the
 * editor state. Reads come straight from the data item, and setters write back inside a
 * BodyGrading transaction. The constructor subscribes to the data item's TableItemChanged event,
 * and OnTableItemChanged turns each change into PropertyChanged notifications before re-firing it
 * through the weak ItemChanged event. Cleanup detaches that subscription.
 */
using System;
using System.Diagnostics;
using System.Linq.Expressions;
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData.Tables;
using Lanvemex.Components.Infrastructure;

namespace Lanvemex.Components.ViewModelFactory
{
    [DebuggerDisplay("{DebuggerDisplay}")]
    public class TableItemMeasurementViewModel : TableItemRefMeasurementOrFormulaBaseViewModel<TableMeasurementViewModel, ITableItemRefMeasurement>, ITableItemMeasurementViewModel
    {
        /// <summary>
        /// Backs ItemChanged; listeners are held by UiWeakEvent, not in a plain delegate field.
        /// </summary>
        private readonly UiWeakEvent itemChangedUiWeakEvent = new UiWeakEvent();

        public TableItemMeasurementViewModel(TableMeasurementViewModel parentViewModel, ITableItemRefMeasurement tableDataItem) : base(parentViewModel, tableDataItem)
        {
            DataItem.TableItemChanged += OnTableItemChanged;
        }

        public string DebuggerDisplay
        {
            get
            {
                return $"{typeof(TableItemMeasurementViewModel).Name} " +
                       $"{nameof(Key)} : {Key.Key} \t " +
                       $"{nameof(Description)} : {Description}";
            }
        }

        /// <summary>
        /// double.Equals treats NaN as equal to NaN, unlike ==, so setting NaN over NaN writes
        /// nothing. The setter raises no notification itself; it arrives through
        /// OnTableItemChanged.
        /// </summary>
        public double DifferenceToNextSizeInCm
        {
            get
            {
                return DataItem.DifferenceToNextSizeInCm;
            }
            set
            {
                if (!DifferenceToNextSizeInCm.Equals(value))
                {
                    TransactionManagerHelper.UseTransaction(TransactionId.BodyGrading, () => DataItem.DifferenceToNextSizeInCm = value);
                }
            }
        }

        /// <summary>
        /// Always false for measurements, while the formula item returns true.
        /// </summary>
        public override bool IsFormula
        {
            get
            {
                return false;
            }
        }

        public bool IsPrintOut
        {
            get
            {
                return DataItem.IsPrintOut;
            }
            set
            {
                if (IsPrintOut != value)
                {
                    TransactionManagerHelper.UseTransaction(TransactionId.BodyGrading, () => DataItem.IsPrintOut = value);
                }
            }
        }

        /// <summary>
        /// Three levels up: the measurement table, then the grading data view model, then its
        /// parent.
        /// </summary>
        public override IShapeDataViewModel ShapeDataViewModel
        {
            get
            {
                return ParentViewModel.ParentViewModel.ParentViewModel;
            }
        }

        public ITableMeasurementViewModel TableMeasurementViewModel
        {
            get
            {
                return ParentViewModel;
            }
        }

        /// <summary>
        /// The custom accessors route subscriptions into the UiWeakEvent field.
        /// </summary>
        public event EventHandler<EventArgs<TableItemRefMeasurementProperties>> ItemChanged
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

        /// <summary>
        /// Must be called to unhook from the data item; until then, the data item's event keeps a
        /// reference to this view model.
        /// </summary>
        public override void Cleanup()
        {
            DataItem.TableItemChanged -= OnTableItemChanged;
        }

        public override string ToString()
        {
            return DebuggerDisplay;
        }

        /// <summary>
        /// Description also refreshes DescriptionWithoutTranslation, and Index also refreshes
        /// DisplayIndex. Values not listed raise no PropertyChanged.
        /// </summary>
        private void OnTableItemChanged(object sender, EventArgs<TableItemRefMeasurementProperties> eventArgs)
        {
            switch (eventArgs.Argument)
            {
                case TableItemRefMeasurementProperties.Key:
                    OnPropertyChanged(() => Key);
                    break;
                case TableItemRefMeasurementProperties.IsUsed:
                    OnPropertyChanged(() => IsUsed);
                    break;
                case TableItemRefMeasurementProperties.IsUsedForSave:
                    OnPropertyChanged(() => IsUsedForSave);
                    break;
                case TableItemRefMeasurementProperties.Description:
                    OnPropertyChanged(() => Description);
                    OnPropertyChanged(() => DescriptionWithoutTranslation);
                    break;
                case TableItemRefMeasurementProperties.ItemColor:
                    OnPropertyChanged(() => ItemColor);
                    break;
                case TableItemRefMeasurementProperties.ShapeTypeControlId:
                    OnPropertyChanged(() => ShapeTypeControlId);
                    break;
                case TableItemRefMeasurementProperties.DifferenceToNextSizeInCm:
                    OnPropertyChanged(() => DifferenceToNextSizeInCm);
                    break;
                case TableItemRefMeasurementProperties.IsPrintOut:
                    OnPropertyChanged(() => IsPrintOut);
                    break;
                case TableItemRefMeasurementProperties.Index:
                    OnPropertyChanged(() => Index);
                    OnPropertyChanged(() => DisplayIndex);
                    break;

            }
            // Re-fired for every change argument, whether handled or not, after the
            // PropertyChanged calls.
            itemChangedUiWeakEvent.FireEvent(this, new EventArgs<TableItemRefMeasurementProperties>(eventArgs.Argument));
        }
    }
}

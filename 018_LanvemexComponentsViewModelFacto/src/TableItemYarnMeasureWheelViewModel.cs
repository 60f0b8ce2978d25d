/*
 * Wraps one yarn measure wheel table row for binding: getters read from the data item, and setters
 * write through TransactionManagerHelper only on change. The constructor subscribes
 * OnTableItemChanged to the data item's TableItemChanged. That handler turns each reported
 * property into a PropertyChanged notice, re-raises it on ItemChanged and passes it to the parent
 * table's FireItemChangeEvent. Correction is converted between the data item's stored hundredths
 * and a Double. Cleanup detaches the single handler.
 */
namespace Lanvemex.Components.ViewModelFactory
{
    using System;
    using System.Diagnostics;
    using Infrastructure;
    using Lanvemex.Components.Data;
    using Lanvemex.Components.Data.PatternData.Tables;
    using Lanvemex.Translation;

    [DebuggerDisplay("{DebuggerDisplay}")]
    public class TableItemYarnMeasureWheelViewModel : TableItemRefBaseViewModel<TableYarnMeasureWheelViewModel, ITableItemRefYarnMeasureWheel>, ITableItemYarnMeasureWheelViewModel
    {
        #region Fields

        private readonly UiWeakEvent itemChangedUiWeakEvent = new UiWeakEvent();

        #endregion

        public TableItemYarnMeasureWheelViewModel(TableYarnMeasureWheelViewModel parentViewModel, ITableItemRefYarnMeasureWheel tableDataItem)
          : base(parentViewModel, tableDataItem)
        {
            this.DataItem.TableItemChanged += this.OnTableItemChanged;
        }

        #region Properties

        public Boolean IsLeft
        {
            // Keys above 8 count as left and all others as right: key 9 gives IsLeft true, while
            // key 8 gives IsLeft false and IsRight true. Both follow Key, but the handler below
            // raises PropertyChanged only for Key itself.
            get { return this.Key.Key > 8; }
        }

        public Boolean IsRight
        {
            get { return !this.IsLeft; }
        }

        private void OnTableItemChanged(object sender, EventArgs<TableItemRefYarnMeasureWheelProperties> eventArgs)
        {
            // Only Key, IsUsed, IsUsedForSave, YarnCarrierKey, Correction and Description have
            // cases. Other values skip PropertyChanged but are still forwarded below.
            switch (eventArgs.Argument)
            {
                case TableItemRefYarnMeasureWheelProperties.Key:
                    this.OnPropertyChanged(() => this.Key);
                    break;
                case TableItemRefYarnMeasureWheelProperties.IsUsed:
                    this.OnPropertyChanged(() => this.IsUsed);
                    break;
                case TableItemRefYarnMeasureWheelProperties.IsUsedForSave:
                    this.OnPropertyChanged(() => this.IsUsedForSave);
                    break;
                case TableItemRefYarnMeasureWheelProperties.YarnCarrierKey:
                    this.OnPropertyChanged(() => this.YarnCarrierKey);
                    break;
                case TableItemRefYarnMeasureWheelProperties.Correction:
                    this.OnPropertyChanged(() => this.Correction);
                    break;
                case TableItemRefYarnMeasureWheelProperties.Description:
                    this.OnPropertyChanged(() => this.Description);
                    break;
            }

            // Local subscribers are notified first, then the parent table, which adds this row to
            // the event arguments.
            this.itemChangedUiWeakEvent.FireEvent(this, new EventArgs<TableItemRefYarnMeasureWheelProperties>(eventArgs.Argument));
            this.ParentViewModel.FireItemChangeEvent(this, new EventArgs<TableItemRefYarnMeasureWheelProperties>(eventArgs.Argument));
        }

        #region Properties

        public String Description
        {
            // Translates the stored text id on each read. The setter compares translated text but
            // stores the raw value it is given.
            get { return TranslationManager.GetTextByGID(this.DataItem.Description); }
            set
            {
                if (this.Description != value)
                {
                    TransactionManagerHelper.UseTransaction(TransactionId.Self, () => this.DataItem.Description = value);
                }
            }
        }

        public String DebuggerDisplay
        {
            get { return $"{typeof(TableItemYarnMeasureWheelViewModel).Name} {nameof(this.Key)} : {this.Key.Key}"; }
        }

        public String IndicatorText
        {
            get { return String.Empty; }
        }

        #endregion

        #endregion

        #region Overrides

        /// <inheritdoc/>
        public override Int32 CompareTo(Object obj)
        {
            TableItemYarnMeasureWheelViewModel other = obj as TableItemYarnMeasureWheelViewModel;
            if (other != null)
            {
                // Ascending by Key.Key: keys 3 and 10 give -7, so key 3 comes first. Other objects
                // use the base comparison.
                return this.Key.Key - other.Key.Key;
            }

            return base.CompareTo(obj);
        }

        #endregion

        #region Implementation of ITableItemYarnMeasureWheelViewModel

        public event EventHandler<EventArgs<TableItemRefYarnMeasureWheelProperties>> ItemChanged
        {
            add => this.itemChangedUiWeakEvent.Add(value);
            remove => this.itemChangedUiWeakEvent.Remove(value);
        }

        public Key16 YarnCarrierKey
        {
            get { return this.DataItem.YarnCarrierKey; }
            set
            {
                // An equal key skips the transaction and leaves the data item untouched.
                if (!this.YarnCarrierKey.Equals(value))
                {
                    TransactionManagerHelper.UseTransaction(TransactionId.Self, () => this.DataItem.YarnCarrierKey = value);
                }
            }
        }

        /// <summary>
        /// Gets or sets the correction; the data item stores it in hundredths.
        /// </summary>
        /// <seealso cref="ITableItemRefYarnMeasureWheel.Correction"/>
        public Double Correction
        {
            // A stored integer of 125 reads as 1.25, and -50 reads as -0.5.
            get { return this.DataItem.Correction / 100.0; }
            set
            {
                // The comparison uses the value as read back in hundredths. So 1.234 against a
                // stored 123 (1.23) counts as different and still opens a transaction, which
                // stores 123 again.
                if (!this.Correction.Equals(value))
                {
                    // Scales to hundredths and rounds: 1.234 * 100 = 123.4 becomes 123. Math.Round
                    // without a mode rounds exact midpoints to the even neighbour. The result must
                    // fit Int16, so the usable range is about -327.68 to 327.67.
                    Int16 newValue = (Int16)Math.Round(value * 100);
                    TransactionManagerHelper.UseTransaction(TransactionId.Self, () => this.DataItem.Correction = newValue);
                }
            }
        }

        #endregion

        #region Dispose

        public override void Cleanup()
        {
            // Detaches the handler the constructor added, so the data item no longer keeps this
            // view model reachable.
            this.DataItem.TableItemChanged -= this.OnTableItemChanged;
        }

        #endregion

        #region ToString

        public override string ToString()
        {
            return this.DebuggerDisplay;
        }

        #endregion
    }
}

using System;
using Lanvemex.Components.Data.PatternData.Tables;
using System.Linq;
using Lanvemex.Components.Data;
using Lanvemex.Components.Infrastructure;
using Lanvemex.Components.UI;

namespace Lanvemex.Components.ViewModelFactory
{
    /// <summary>
    /// This ViewModel represents the ConcreteDimensioning.
    /// </summary>
    internal class ConcreteDimensioningViewModel : BindingBase, IConcreteDimensioningViewModel
    {
        /// <summary>
        /// The weak event keeps subscribers from being held alive by this view model.
        /// </summary>
        private readonly UiWeakEvent itemChangedUiWeakEvent = new UiWeakEvent();

        /// <summary>
        /// Initializes a new instance of the ConcreteDimensioningViewModel class.
        /// </summary>
        /// <param name="parentViewModel">The parent ViewModel containing this ViewModel.</param>
        /// <param name="concreteDimensioningData">The DataModel of the ConcreteDimensioning.</param>
        public ConcreteDimensioningViewModel(TableItemDimensioningViewModel parentViewModel, IConcreteDimensioningData concreteDimensioningData)
        {
            this.ParentViewModel = parentViewModel;
            this.ConcreteDimensioningData = concreteDimensioningData;
            // Subscribed here and detached only in Cleanup.
            this.ConcreteDimensioningData.Changed += this.OnConcreteDimensioningDataChanged;
        }

        /// <summary>
        /// The DataModel of the ConcreteDimensioning.
        /// </summary>
        public IConcreteDimensioningData ConcreteDimensioningData { get; }

        /// <summary>
        /// Property to get or set the key to identify the end grading point of the
        /// dimensioning item.
        /// </summary>
        public Key16 EndGradingPointKey
        {
            get { return this.ConcreteDimensioningData.EndGradingPointKey; }
            set
            {
                if (!this.EndGradingPointKey.Equals(value))
                {
                    // Equal values skip the transaction, so no empty undo step is added; the
                    // change notification returns through OnConcreteDimensioningDataChanged.
                    TransactionManagerHelper.UseTransaction((TransactionId)60060, () => this.ConcreteDimensioningData.EndGradingPointKey = value);
                }
            }
        }

        /// <summary>
        /// Property to get or set a value indicating whether this concrete dimensioning acts as master dimension.
        /// </summary>
        public bool IsMasterDimension
        {
            get { return this.ConcreteDimensioningData.IsMasterDimension; }
            set
            {
                if (this.IsMasterDimension != value)
                {
                    TransactionManagerHelper.UseTransaction((TransactionId)60060, () => this.ConcreteDimensioningData.IsMasterDimension = value);
                }
            }
        }

        /// <summary>
        /// Gets the ITableItemGradingPointViewModel that defines the end grading point of the dimensioning item.
        /// </summary>
        public ITableItemGradingPointViewModel EndGradingPointViewModel
        {
            // Four parent levels lead to the grading point table; the result is null when no point
            // has the end key.
            get { return this.ParentViewModel.ParentViewModel.ParentViewModel.ParentViewModel.GradingDataViewModel.TableGradingPointViewModel.Items.FirstOrDefault(itm => itm.Key.Equals(this.EndGradingPointKey)); }
        }

        /// <summary>
        /// Property to get or set the factor which is the value multiplied by when calculating a measurement
        /// from the major table.
        /// </summary>
        public double Factor
        {
            get { return this.ConcreteDimensioningData.Factor; }
            set
            {
                // Equals is used so repeated NaN values are treated as unchanged.
                if (!this.Factor.Equals(value))
                {
                    TransactionManagerHelper.UseTransaction((TransactionId)60060, () => this.ConcreteDimensioningData.Factor = value);
                }
            }
        }

        /// <summary>
        /// Property to get or set the offset, to be added to the result after applying the factor, when calculating
        /// a measurement of the major table. 
        /// </summary>
        public Lanvemex.Components.Business.ViewType ViewType { get; set; }

        public double Offset
        {
            get { return this.ConcreteDimensioningData.Offset; }
            set
            {
                // The offset is applied after the factor: a factor of 2 and an offset of 1.5 turn
                // 10 into 21.5.
                if (!this.Offset.Equals(value))
                {
                    TransactionManagerHelper.UseTransaction((TransactionId)60060, () => this.ConcreteDimensioningData.Offset = value);
                }
            }
        }

        /// <summary>
        /// The parent ViewModel containing this ViewModel.
        /// </summary>
        public TableItemDimensioningViewModel ParentViewModel { get; }

        /// <summary>
        /// Property to get or set the key to identify the start grading point of the
        /// dimensioning item.
        /// </summary>
        public Key16 StartGradingPointKey
        {
            get { return this.ConcreteDimensioningData.StartGradingPointKey; }
            set
            {
                if (!this.StartGradingPointKey.Equals(value))
                {
                    TransactionManagerHelper.UseTransaction((TransactionId)60060, () => this.ConcreteDimensioningData.StartGradingPointKey = value);
                }
            }
        }

        /// <summary>
        /// Gets the ITableItemGradingPointViewModel that defines the starting grading point of the dimensioning item.
        /// </summary>
        public ITableItemGradingPointViewModel StartGradingPointViewModel
        {
            get { return this.ParentViewModel.ParentViewModel.ParentViewModel.ParentViewModel.GradingDataViewModel.TableGradingPointViewModel.Items.FirstOrDefault(itm => itm.Key.Equals(this.StartGradingPointKey)); }
        }

        /// <summary>
        /// Needed to release the resources of an object.
        /// </summary>
        public void Cleanup()
        {
            // Detaches from the data model so it stops calling back into this view model.
            this.ConcreteDimensioningData.Changed -= this.OnConcreteDimensioningDataChanged;
        }

        /// <summary>
        /// Event to indicate that a value has been changed.
        /// </summary>
        public event System.EventHandler<System.EventArgs<ConcreteDimensioningDataProperties>> ItemChanged
        {
            add { this.itemChangedUiWeakEvent.Add(value); }
            remove { this.itemChangedUiWeakEvent.Remove(value); }
        }

        /// <summary>
        /// Gets the parent ViewModel containing this ViewModel.
        /// </summary>
        public ITableItemDimensioningViewModel TableItemDimensioningViewModel
        {
            get { return this.ParentViewModel; }
        }

        /// <summary>
        /// Gets called when the value of a bound property has been changed.
        /// Raises the appropriate property changed event.
        /// </summary>
        /// <param name="e">The parameter to identify the changed value.</param>
        private void OnConcreteDimensioningDataChanged(object sender, EventArgs<ConcreteDimensioningDataProperties> e)
        {
            switch (e.Argument)
            {
                case ConcreteDimensioningDataProperties.Factor:
                    this.OnPropertyChanged(() => this.Factor);
                    break;
                // The derived grading point view model depends on the key, so both properties are
                // notified.
                case ConcreteDimensioningDataProperties.StartGradingPointKey:
                    this.OnPropertyChanged(() => this.StartGradingPointKey);
                    this.OnPropertyChanged(() => this.StartGradingPointViewModel);
                    break;
                case ConcreteDimensioningDataProperties.EndGradingPointKey:
                    this.OnPropertyChanged(() => this.EndGradingPointKey);
                    this.OnPropertyChanged(() => this.EndGradingPointViewModel);
                    break;
                case ConcreteDimensioningDataProperties.Offset:
                    this.OnPropertyChanged(() => this.Offset);
                    break;
                case ConcreteDimensioningDataProperties.IsMasterDimension:
                    this.OnPropertyChanged(() => this.IsMasterDimension);
                    break;
            }

            // ItemChanged carries the raw property id to listeners for every change.
            this.itemChangedUiWeakEvent.FireEvent(this, new EventArgs<ConcreteDimensioningDataProperties>(e.Argument));
        }

        /// <summary>
        /// Method to be called when the language is changed.
        /// </summary>
        public void OnLanguageChanged()
        {
            this.OnPropertyChanged(() => this.Translation);
        }

        /// <summary>
        /// Whether the fabric piece business leaves this concrete dimensioning out, kept as set.
        /// </summary>
        public bool Ignore { get; set; }

        /// <summary>
        /// Whether this concrete dimensioning only backs up another, kept as set.
        /// </summary>
        public bool IsBackup { get; set; }
    }
}

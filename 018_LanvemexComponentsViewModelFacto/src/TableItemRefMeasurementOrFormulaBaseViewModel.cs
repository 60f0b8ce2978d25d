/*
 * Views a measurement or formula table item and keeps one child view model for each size-specific
 * data entry. The constructor subscribes to the data item's change event, fills the children from
 * the existing entries, and then exposes them through a read-only wrapper for binding. Added and
 * Removed events create a child, or remove and clean up the matching child. Description is
 * translated on read through TranslationManager, and a language change raises it again.
 * DisplayIndex shows measurements as one-based numbers and formulas as letter sequences.
 */
using Lanvemex.Components.Business;
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData;
using Lanvemex.Components.Data.PatternData.Tables;
using Lanvemex.Components.UI;
using Lanvemex.Translation;
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;

namespace Lanvemex.Components.ViewModelFactory
{
    public abstract class TableItemRefMeasurementOrFormulaBaseViewModel<TViewModel, TDataTableItem> : TableItemRefBaseViewModel<TViewModel, TDataTableItem>,
        ITableItemRefMeasurementOrFormulaBaseViewModel
        where TViewModel : TableRefBaseViewModel
        where TDataTableItem : ITableItemRefMeasurementOrFormulaBase
    {
        protected TableItemRefMeasurementOrFormulaBaseViewModel(TViewModel parentViewModel, TDataTableItem tableDataItem) : base(parentViewModel, tableDataItem)
        {
            SizeSpecificMeasurementOrFormulas = new AsyncObservableCollection<ISizeSpecificMeasurementOrFormulaViewModel>();

            // After the initial fill, this subscription is the only path that keeps
            // SizeSpecificMeasurementOrFormulas in step with the data item.
            tableDataItem.SizeSpecificMeasurementOrFormulaDataCollectionChanged += OnSizeSpecificDataCollectionChanged;

            InitSizeSpecificMeasurementOrFormulas();

            // The wrapper is a live view over the same internal collection, so later adds and
            // removes show through it.
            SizeSpecificMeasurementOrFormulaCollection = new ReadOnlyObservableCollection<ISizeSpecificMeasurementOrFormulaViewModel>(SizeSpecificMeasurementOrFormulas);
        }

        public abstract bool IsFormula { get; }
        /// <summary>
        /// Picks the child whose ShapeSizeId matches the size selected in the grading data, or null
        /// if no child matches.
        /// </summary>
        public ISizeSpecificMeasurementOrFormulaViewModel CurrentSizeSpecificMeasurementOrFormula => SizeSpecificMeasurementOrFormulaCollection.FirstOrDefault(itm => itm.ShapeSizeId == ShapeDataViewModel.GradingDataViewModel.SelectedShapeSizeId);

        /// <summary>
        /// Gets or sets the Description of the measurement or formula
        /// </summary>
        public string Description
        {
            get => TranslationManager.GetTextByGID(DataItem.Description);
            set
            {
                // The comparison is against the translated text, so assigning the currently
                // displayed translation writes nothing.
                if (Description != value)
                {
                    // The value is stored as given, and the getter passes whatever is stored to
                    // GetTextByGID.
                    TransactionManagerHelper.UseTransaction(TransactionId.SetViewModelValue, () => DataItem.Description = value);
                }
            }
        }

        public string DescriptionWithoutTranslation
        {
            get => DataItem.Description;
        }


        public string DisplayIndex
        {
            get
            {
                // Index is zero-based, so a measurement at Index 0 shows "1".
                if (IsMeasurement)
                    return (Index + 1).ToString();
                return GetFormulaIndex(Index);
            }
        }

        /// <summary>
        /// Builds a bijective base-26 letter sequence: 0 gives "A", 25 gives "Z", 26 gives "AA".
        /// For 26, dividend 27 yields modulo 0, then 'A', dividend 1, then 'A' again. Any negative
        /// number gives an empty string, because dividend is never above 0.
        /// </summary>
        private static string GetFormulaIndex(int number)
        {
            var alphabetSize = 26;
            var dividend = number + 1;
            string columnName = String.Empty;
            int modulo;

            while (dividend > 0)
            {
                // Subtracting 1 first maps the digits 1 to 26 onto A to Z, so there is no zero
                // digit.
                modulo = (dividend - 1) % alphabetSize;
                columnName = Convert.ToChar(65 + modulo).ToString() + columnName;
                // Removing the current digit before dividing makes the loop end exactly when every
                // letter has been produced.
                dividend = (dividend - modulo) / alphabetSize;
            }

            return columnName;
        }

        public int Index
        {
            get => DataItem.Index;
            set
            {
                if (Index != value)
                {
                    TransactionManagerHelper.UseTransaction(TransactionId.SetViewModelValue, () => DataItem.Index = value);
                }
            }
        }

        public bool IsMeasurement => !IsFormula;

        public DataColor ItemColor
        {
            get => DataItem.ItemColor;
            set
            {
                if (ItemColor != value)
                {
                    TransactionManagerHelper.UseTransaction(TransactionId.SetViewModelValue, () => DataItem.ItemColor = value);
                }
            }
        }

        /// <summary>
        /// A new validation object is built on every read, for the current shape data and this
        /// item.
        /// </summary>
        public IValidation MeasurementOrFormulaDescriptionValidation => ValidationHelper.GetMeasurementOrFormulaDescriptionValidation(ShapeDataViewModel, this);
        public abstract IShapeDataViewModel ShapeDataViewModel { get; }

        public Guid ShapeTypeControlId
        {
            get => DataItem.ShapeTypeControlId;
            set
            {
                if (ShapeTypeControlId != value)
                {
                    TransactionManagerHelper.UseTransaction(TransactionId.SetViewModelValue, () => DataItem.ShapeTypeControlId = value);
                }
            }
        }

        public ReadOnlyObservableCollection<ISizeSpecificMeasurementOrFormulaViewModel> SizeSpecificMeasurementOrFormulaCollection { get; }

        public System.Collections.Generic.IEnumerable<ISizeSpecificMeasurementOrFormulaData> SizeSpecificMeasurementOrFormulaDataCollection => DataItem.SizeSpecificMeasurementOrFormulaDataCollection;

        internal AsyncObservableCollection<ISizeSpecificMeasurementOrFormulaViewModel> SizeSpecificMeasurementOrFormulas { get; }

        /// <summary>
        /// These calls only reach the data item; the child view models change solely through
        /// OnSizeSpecificDataCollectionChanged.
        /// </summary>
        public void AddSizeSpecificMeasurementOrFormulaData(ISizeSpecificMeasurementOrFormulaData value)
        {
            DataItem.AddSizeSpecificMeasurementOrFormulaData(value);
        }

        public void ClearAllSizeSpecificMeasurementOrFormulaData()
        {
            DataItem.ClearAllSizeSpecificMeasurementOrFormulaData();
        }

        public ISizeSpecificMeasurementOrFormulaData CreateSizeSpecificMeasurementOrFormulaData()
        {
            return DataItem.CreateSizeSpecificMeasurementOrFormulaData();
        }

        public bool RemoveSizeSpecificMeasurementOrFormulaData(ISizeSpecificMeasurementOrFormulaData value)
        {
            return DataItem.RemoveSizeSpecificMeasurementOrFormulaData(value);
        }

        public override void OnLanguageChanged()
        {
            // Description is raised before the base class does its own language handling.
            OnPropertyChanged(() => Description);
            base.OnLanguageChanged();
        }

        private void InitSizeSpecificMeasurementOrFormulas()
        {
            // One child is created per existing entry, in the order of the data collection.
            foreach (var dataItem in DataItem.SizeSpecificMeasurementOrFormulaDataCollection)
            {
                SizeSpecificMeasurementOrFormulas.Add(new SizeSpecificMeasurementOrFormulaViewModel(this, dataItem));
            }
        }

        private void OnSizeSpecificDataCollectionChanged(object sender, EventArgs<SizeSpecificMeasurementOrFormulaDataChangeType, ISizeSpecificMeasurementOrFormulaData> e)
        {
            var type = e.FirstArgument;
            // Change types other than Added and Removed are ignored.
            switch (type)
            {
                case SizeSpecificMeasurementOrFormulaDataChangeType.Added:
                    SizeSpecificMeasurementOrFormulas.Add(new SizeSpecificMeasurementOrFormulaViewModel(this, e.SecondArgument));
                    break;
                case SizeSpecificMeasurementOrFormulaDataChangeType.Removed:
                    // The == here is reference equality on the interface, so only the child
                    // wrapping that exact data object is found.
                    var itemVm = SizeSpecificMeasurementOrFormulas.FirstOrDefault(itm => itm.SizeSpecificMeasurementOrFormulaData == e.SecondArgument);
                    if (itemVm != null)
                    {
                        SizeSpecificMeasurementOrFormulas.Remove(itemVm);
                        ((SizeSpecificMeasurementOrFormulaViewModel)itemVm).Cleanup();
                    }
                    break;
            }
        }
    }
}

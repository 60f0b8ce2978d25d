namespace Lanvemex.Components.UI.Tables.Measurement
{
    using Lanvemex.Components.Business;
    using Lanvemex.Components.Data;
    using Lanvemex.Components.Data.PatternData.Tables;
    using Lanvemex.Components.Infrastructure;
    using Lanvemex.Components.ViewModelFactory;
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Linq;
    using System.Windows.Media;
    using BasicControls.Controls.DataGrid;

    /// <summary>
    /// This is a measurement, formula or dimensioning item view model for the corresponding table grid.
    /// </summary>
    public abstract class MeasurementBaseWrapperViewModel : BindingBase, ICleanup, IDragDropItem
    {
        private const double InchToCmFactor = 2.54;
        private const int DecimalPlacesForInch = 2;

        private bool isSelected;
        private bool isSelectedInternal;

        /// <summary>
        /// Gets the type of the measurement base.
        /// </summary>
        /// <value>The type of the measurement base.</value>
        public abstract MeasurementBaseType MeasurementBaseType { get; }

        #region constructor

        private bool isShownSubItems = true;
        private bool isVisible = true;

        /// <summary>
        /// The size data collectors.
        /// </summary>
        public ObservableCollection<SizeSpecificValuesViewModel> SizeSpecificValuesViewModelItems { get; set; } =
            new ObservableCollection<SizeSpecificValuesViewModel>();

        /// <summary>
        /// Initializes a new instance of the <see cref="MeasurementBaseWrapperViewModel" /> class.
        /// </summary>
        /// <param name="parentViewModel">The parent view model.</param>
        /// <param name="itemViewModel">The item view model.</param>
        internal MeasurementBaseWrapperViewModel(TableMeasurementControlViewModel parentViewModel,
            ITableItemRefBaseViewModel itemViewModel)
        {
            ParentViewModel = parentViewModel;
            ItemViewModel = itemViewModel;

            // MeasurementBaseType is abstract and is read here, in the base constructor, before
            // any derived constructor body has run. Overrides must therefore return a value that
            // does not depend on derived fields, or the wrong event would be subscribed.
            switch (MeasurementBaseType)
            {
                case MeasurementBaseType.Measurement:
                    // Each row type subscribes to its own item's ItemChanged event. Cleanup must
                    // remove exactly the same handlers, so any subscription added here needs a
                    // matching removal there.
                    TableItemMeasurementViewModel.ItemChanged += OnMeasurementItemChanged;

                    break;

                case MeasurementBaseType.Formula:
                    TableItemFormulaViewModel.ItemChanged += OnFormulaItemChanged;

                    break;

                case MeasurementBaseType.Dimensioning:
                    TableItemDimensioningViewModel.ItemChanged += OnDimensioningItemChanged;

                    // A dimensioning item may have no fabric piece. The subscription is made only
                    // when one exists at construction time, and Cleanup checks for null in the
                    // same way.
                    if (TableItemDimensioningViewModel.FabricPieceViewModel != null)
                    {
                        TableItemDimensioningViewModel.FabricPieceViewModel.ItemChanged +=
                            OnDimensioningFabricPieceChanged;
                    }

                    break;
            }
        }

        #endregion constructor

        #region properties

        /// <summary>
        /// Gets a value indicating whether this instance can drag.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance can drag; otherwise, <c>false</c>.
        /// </value>
        public bool CanDrag => MeasurementBaseType != MeasurementBaseType.Dimensioning;

        /// <summary>
        /// Gets a value indicating whether this instance can drop.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance can drop; otherwise, <c>false</c>.
        /// </value>
        public bool CanDrop => MeasurementBaseType != MeasurementBaseType.Dimensioning;

        /// <summary>
        /// Gets a value indicating whether this instance is editable.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance is editable; otherwise, <c>false</c>.
        /// </value>
        public bool CanEditDifference => MeasurementBaseType == MeasurementBaseType.Measurement;

        /// <summary>
        /// Gets the color.
        /// </summary>
        /// <value>The color.</value>
        public Color Color
        {
            get
            {
                // Dimensioning rows have no colour of their own and show as transparent.
                switch (MeasurementBaseType)
                {
                    case MeasurementBaseType.Measurement:
                        return TableItemMeasurementViewModel.ItemColor.Color;

                    case MeasurementBaseType.Formula:
                        return TableItemFormulaViewModel.ItemColor.Color;

                    default:
                        return Colors.Transparent;
                }
            }

            set
            {
                switch (MeasurementBaseType)
                {
                    case MeasurementBaseType.Measurement:
                        // A new DataColor is built from the WPF colour. Dimensioning rows ignore
                        // colour writes.
                        TableItemMeasurementViewModel.ItemColor = new DataColor(value);

                        break;

                    case MeasurementBaseType.Formula:
                        TableItemFormulaViewModel.ItemColor = new DataColor(value);

                        break;
                }
            }
        }

        /// <summary>
        /// Gets the correction in cm validation.
        /// </summary>
        public IValidation CorrectionInCmValidation
        {
            // These validators are shared by every row and come from the table-level view model,
            // so a change there applies to all rows.
            get { return ParentViewModel.ShapeDataViewModel.GradingDataViewModel.TableDimensioningViewModel.CorrectionInCmValidation; }
        }

        /// <summary>
        /// Gets the correction in inch validation.
        /// </summary>
        public IValidation CorrectionInInchValidation
        {
            get { return ParentViewModel.ShapeDataViewModel.GradingDataViewModel.TableDimensioningViewModel.CorrectionInInchValidation; }
        }

        /// <summary>
        /// Gets the correction in stitches validation.
        /// </summary>
        public IValidation CorrectionInStitchesValidation
        {
            get { return ParentViewModel.ShapeDataViewModel.GradingDataViewModel.TableDimensioningViewModel.CorrectionInStitchesValidation; }
        }

        /// <summary>
        /// Gets the description.
        /// </summary>
        public string Description
        {
            get
            {
                switch (MeasurementBaseType)
                {
                    case MeasurementBaseType.Measurement:
                        return TableItemMeasurementViewModel.Description;

                    case MeasurementBaseType.Formula:
                        return TableItemFormulaViewModel.Description;

                    case MeasurementBaseType.Dimensioning:
                        return TableItemDimensioningViewModel.Description;
                }

                return string.Empty;
            }

            set
            {
                var shapingBusiness = DependencyInjectionFactory.GetInstance<IShaping>();

                // The description change and its business update run in one transaction unit, so
                // they are undone and redone together.
                using (new TransactionUnit(TransactionId.UpdateMeasurementItemDescription, true))
                {
                    // Dimensioning descriptions are read-only here; a write to a dimensioning row
                    // is ignored.
                    switch (MeasurementBaseType)
                    {
                        case MeasurementBaseType.Measurement:
                            TableItemMeasurementViewModel.Description = value;
                            shapingBusiness.MeasurementBusiness.UpdateDescription(TableItemMeasurementViewModel);

                            break;

                        case MeasurementBaseType.Formula:
                            TableItemFormulaViewModel.Description = value;
                            shapingBusiness.MeasurementBusiness.UpdateDescription(TableItemFormulaViewModel);

                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Gets the description validation.
        /// </summary>
        public IValidation DescriptionValidation
        {
            // Returns null for dimensioning rows, which have no editable description to validate.
            get { 
                switch (MeasurementBaseType)
                {
                    case MeasurementBaseType.Measurement:
                        return TableItemMeasurementViewModel.MeasurementOrFormulaDescriptionValidation;

                    case MeasurementBaseType.Formula:
                        return TableItemFormulaViewModel.MeasurementOrFormulaDescriptionValidation;
                }

                return null;
            }
        }

        /// <summary>
        /// Gets the description validation error text.
        /// </summary>
        /// <value>
        /// The description validation error text.
        /// </value>
        public string DescriptionValidationErrorText => Translation["Table_ShapeMeasurement_ColumnDescription_ErrorText"].ToString();

        /// <summary>
        /// Gets or sets the difference to next size in CM.
        /// </summary>
        public double DifferenceToNextSizeInCm
        {
            get
            {
                switch (MeasurementBaseType)
                {
                    case MeasurementBaseType.Measurement: 
                        return TableItemMeasurementViewModel.DifferenceToNextSizeInCm;
                }

                // Returns -1 for formula and dimensioning rows, because only measurements have a
                // size difference. CanEditDifference keeps these rows read-only.
                return -1;
            }

            set
            {
                // Only measurement rows store the value; writes on any other row type are ignored.
                switch (MeasurementBaseType)
                {
                    case MeasurementBaseType.Measurement:
                        TableItemMeasurementViewModel.DifferenceToNextSizeInCm = value;
                        break;
                }
            }
        }

        /// <summary>
        /// Gets the difference to next size in CM validation.
        /// </summary>
        public IValidation DifferenceToNextSizeInCmValidation
        {
            get { return ParentViewModel.ShapeDataViewModel.GradingDataViewModel.TableMeasurementViewModel.DifferenceToNextSizeInCmValidation; }
        }

        /// <summary>
        /// Gets the difference to next size in inch.
        /// </summary>
        public double DifferenceToNextSizeInInch
        {
            get
            {
                // Converts the stored cm value to inches and rounds to 2 places, with midpoints
                // rounded away from zero. For example, 5.08 cm gives 2.00 inch, and 1 cm gives
                // 0.3937, which shows as 0.39. For non-measurement rows the cm value is -1, which
                // shows as -0.39.
                return  Math.Round(DifferenceToNextSizeInCm / InchToCmFactor, DecimalPlacesForInch, MidpointRounding.AwayFromZero);
            }

            set
            {
                // Inches are multiplied back to cm, so 2 inch becomes 5.08 cm.
                var valueInCm = value * InchToCmFactor;

                // The value is written only when it differs from the rounded inch value already
                // shown. Without this check, a grid writing back an unchanged 0.39 would replace
                // the original 1 cm with 0.9906 cm.
                if (!DifferenceToNextSizeInInch.Equals(value))
                {
                    DifferenceToNextSizeInCm = valueInCm;
                }
            }
        }

        /// <summary>
        /// Gets the difference to next size in inch validation.
        /// </summary>
        public IValidation DifferenceToNextSizeInInchValidation
        {
            get { return ParentViewModel.ShapeDataViewModel.GradingDataViewModel.TableMeasurementViewModel.DifferenceToNextSizeInInchValidation; }
        }

        /// <summary>
        /// Gets the display index.
        /// </summary>
        /// <value>
        /// The display index.
        /// </value>
        public ushort DisplayIndex
        {
            get
            {
                switch (MeasurementBaseType)
                {
                    case MeasurementBaseType.Measurement:
                        // The index is narrowed to ushort, so values outside 0 to 65535 wrap
                        // around.
                        return (ushort)TableItemMeasurementViewModel.Index;

                    case MeasurementBaseType.Formula:
                        return (ushort)TableItemFormulaViewModel.Index;

                    case MeasurementBaseType.Dimensioning:
                        // A dimensioning row has no index of its own. It takes the index of the
                        // measurement or formula it depends on, so sorting keeps it next to that
                        // row, and SubDisplayIndex places it beneath.
                        if (TableItemDimensioningViewModel.IsDependentOnMeasurement)
                        {
                            var measurementViewModel = TableItemDimensioningViewModel.MeasurementViewModel;

                            if (measurementViewModel != null)
                            {
                                return (ushort)measurementViewModel.Index;
                            }
                        }

                        // A formula is used when the row is not measurement-dependent, or when its
                        // measurement is missing. If neither a measurement nor a formula is
                        // present, the index falls back to 0.
                        var formulaViewModel = TableItemDimensioningViewModel.FormulaViewModel;

                        if (formulaViewModel != null)
                        {
                            return (ushort)formulaViewModel.Index;
                        }

                        break;
                }

                return 0;
            }

            set
            {
                // This compares against the derived index, so writing the same value does nothing.
                // Dimensioning rows accept no writes.
                if (DisplayIndex != value)
                {
                    switch (MeasurementBaseType)
                    {
                        case MeasurementBaseType.Measurement:
                            TableItemMeasurementViewModel.Index = value;

                            break;

                        case MeasurementBaseType.Formula:
                            TableItemFormulaViewModel.Index = value;

                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Gets the formula expression.
        /// </summary>
        /// <value>
        /// The formula expression.
        /// </value>
        public string FormulaExpression
        {
            get
            {
                switch (MeasurementBaseType)
                {
                    // Only formula rows have an expression; every other row shows an empty string.
                    case MeasurementBaseType.Formula:
                        return TableItemFormulaViewModel.UserFormatFormulaExpression;
                }

                return string.Empty;
            }

            set
            {
                switch (MeasurementBaseType)
                {
                    case MeasurementBaseType.Formula:
                        // business logic handles undo redo
                        DependencyInjectionFactory.GetInstance<IShaping>().MeasurementBusiness.SetFormulaExpression(TableItemFormulaViewModel, value);
                        break;
                }
            }
        }

        /// <summary>
        /// Gets a value indicating whether this instance has dependend dimensioning items.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance has sub items; otherwise, <c>false</c>.
        /// </value>
        public bool HasShowAbleSubItems
        {
            get
            {
                switch (MeasurementBaseType)
                {
                    case MeasurementBaseType.Measurement:
                        // True when at least one dimensioning row depends on this item.
                        // Measurements are searched in MeasurementItems and formulas in
                        // FormulaItems. Dimensioning rows always return false.
                        return ParentViewModel.MeasurementItems.Any(itm => itm.IsDimensioning && ((ITableItemDimensioningViewModel)itm.ItemViewModel).MeasurementViewModel == TableItemMeasurementViewModel);

                    case MeasurementBaseType.Formula:
                        return ParentViewModel.FormulaItems.Any(itm => itm.IsDimensioning && ((ITableItemDimensioningViewModel)itm.ItemViewModel).FormulaViewModel == TableItemFormulaViewModel);
                }

                return false;
            }
        }

        /// <summary>
        /// Gets the is show sub items.
        /// </summary>
        /// <value>
        /// The is show sub items.
        /// </value>
        public bool IsShownSubItems
        {
            get { return isShownSubItems; }

            set
            {
                // Applies only when the value actually changes, so setting the same value does not
                // touch the child rows again.
                if (isShownSubItems != value)
                {
                    isShownSubItems = value;

                    // Child rows are the dimensioning rows that depend on this exact measurement
                    // or formula item, compared by reference.
                    var itemsToModify = ParentViewModel.AllItems.Where(itm => itm.MeasurementBaseType == MeasurementBaseType.Dimensioning);

                    switch (MeasurementBaseType)
                    {
                        case MeasurementBaseType.Measurement:
                            itemsToModify = itemsToModify.Where(itm => itm.TableItemDimensioningViewModel.IsDependentOnMeasurement
                                    && itm.TableItemDimensioningViewModel.MeasurementViewModel == TableItemMeasurementViewModel);

                            break;

                        case MeasurementBaseType.Formula:
                            itemsToModify = itemsToModify.Where(itm => itm.TableItemDimensioningViewModel.IsDependentOnFormula
                                && itm.TableItemDimensioningViewModel.FormulaViewModel == TableItemFormulaViewModel);

                            break;

                        case MeasurementBaseType.Dimensioning:
                            // Dimensioning rows have no children, so nothing is hidden or shown
                            // and no notification is raised.
                            return;
                    }

                    foreach (var itm in itemsToModify)
                    {
                        // Rows are unselected before they are hidden, so no invisible row stays
                        // selected.
                        itm.UnSelect();
                        itm.IsVisible = IsShownSubItems;
                    }

                    OnAutoPropertyChanged();
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is visible.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance is visible; otherwise, <c>false</c>.
        /// </value>
        public bool IsVisible
        {
            get { return isVisible; }

            set
            {
                if (IsVisible != value)
                {
                    isVisible = value;
                    OnAutoPropertyChanged();
                }
            }
        }

        /// <summary>
        /// Gets the <see cref="T:SizeSpecificValuesViewModel"/> with the specified size id.
        /// </summary>
        /// <param name="size">The size id.</param>
        /// <returns>The corresponding SizeSpecificValuesViewModel for the size id, if one exists, else null.</returns>
        public SizeSpecificValuesViewModel this[Guid size]
        {
            get
            {
                // Entries whose size item is null are removed first. Otherwise the All check below
                // would dereference a null ShapeSizeItemViewModel.
                if (SizeSpecificValuesViewModelItems.Any(itm => itm.ShapeSizeItemViewModel == null))
                {
                    CleanupSizeSpecificItems();
                }

                // Creates the entry for a size on first access, so callers never need to add one
                // themselves. Repeated lookups of the same id reuse that single entry.
                if (SizeSpecificValuesViewModelItems.All(itm => itm.ShapeSizeItemViewModel.Id != size))
                {
                    // If no size in ShapeDataViewModel.Items has this id, the new entry gets a
                    // null size item. The lookup below then returns null, and the entry is removed
                    // on the next access.
                    SizeSpecificValuesViewModelItems.Add(new SizeSpecificValuesViewModel(this, ParentViewModel.ShapeDataViewModel.Items.FirstOrDefault(itm => itm.Id == size)));
                }

                // The null check is needed because the entry just added may have no size item.
                return SizeSpecificValuesViewModelItems.FirstOrDefault(itm => itm.ShapeSizeItemViewModel != null && itm.ShapeSizeItemViewModel.Id == size);
            }
        }

        /// <summary>
        /// Gets or sets the color of the item.
        /// </summary>
        /// <value>The color of the item.</value>
        public DataColor ItemColor
        {
            get
            {
                switch (MeasurementBaseType)
                {
                    case MeasurementBaseType.Measurement:
                        return TableItemMeasurementViewModel.ItemColor;

                    case MeasurementBaseType.Formula:
                        return TableItemFormulaViewModel.ItemColor;
                }

                // Dimensioning rows have no item colour, so this returns null for them.
                return null;
            }

            set
            {
                switch (MeasurementBaseType)
                {
                    case MeasurementBaseType.Measurement:
                        TableItemMeasurementViewModel.ItemColor = value;

                        break;

                    case MeasurementBaseType.Formula:
                        TableItemFormulaViewModel.ItemColor = value;

                        break;
                }
            }
        }

        /// <summary>
        /// Gets the item view model.
        /// </summary>
        /// <value>The view model of the item.</value>
        public ITableItemRefBaseViewModel ItemViewModel { get; }

        /// <summary>
        /// Gets the length in CM validation.
        /// </summary>
        public IValidation LengthInCmValidation
        {
            get { return ParentViewModel.ShapeDataViewModel.GradingDataViewModel.TableMeasurementViewModel.LengthInCmValidation; }
        }

        /// <summary>
        /// Gets the length in inch validation.
        /// </summary>
        public IValidation LengthInInchValidation
        {
            get { return ParentViewModel.ShapeDataViewModel.GradingDataViewModel.TableMeasurementViewModel.LengthInInchValidation; }
        }

        /// <summary>
        /// Gets the number.
        /// </summary>
        public string Number
        {
            get
            {
                // The number shown is the item's own display text. Dimensioning rows show an empty
                // string.
                switch (MeasurementBaseType)
                { 
                    case MeasurementBaseType.Measurement:
                        return TableItemMeasurementViewModel.DisplayIndex;

                    case MeasurementBaseType.Formula:
                        return TableItemFormulaViewModel.DisplayIndex;
                }

                return string.Empty;
            }
        }

        /// <summary>
        /// Gets the parent view model.
        /// </summary>
        public TableMeasurementControlViewModel ParentViewModel { get; }

        /// <summary>
        ///     Gets the display index of the sub item.
        /// </summary>
        /// <value>
        ///     The sub display index.
        /// </value>
        public ushort SubDisplayIndex
        {
            // Second sort key within one DisplayIndex: the parent row gets 0 and its dimensioning
            // rows get 1. The value 99 is reached only for a type outside the three handled here.
            get
            {
                switch (MeasurementBaseType)
                {
                    case MeasurementBaseType.Dimensioning:
                        return 1;

                    case MeasurementBaseType.Formula:
                    case MeasurementBaseType.Measurement:
                        return 0;
                }

                return 99;
            }
        }

        /// <summary>
        ///     The <see cref="TableItemDimensioningViewModel" /> view model for the view.
        /// </summary>
        public ITableItemDimensioningViewModel TableItemDimensioningViewModel => (ITableItemDimensioningViewModel)ItemViewModel;

        /// <summary>
        /// The <see cref="TableItemFormulaViewModel"/> view model for the view.
        /// </summary>
        public ITableItemFormulaViewModel TableItemFormulaViewModel => (ITableItemFormulaViewModel)ItemViewModel;

        /// <summary>
        /// The <see cref="ITableItemMeasurementViewModel"/> view model for the view.
        /// </summary>
        public ITableItemMeasurementViewModel TableItemMeasurementViewModel => (ITableItemMeasurementViewModel)ItemViewModel;

        #endregion properties

        #region public

        /// <summary>
        /// Clean up used resources.
        /// </summary>
        public void Cleanup()
        {
            // Each branch mirrors a subscription made in the constructor. The null checks let
            // Cleanup run when the item view model is missing.
            switch (MeasurementBaseType)
            {
                case MeasurementBaseType.Measurement:
                    if (TableItemMeasurementViewModel != null)
                    {
                        TableItemMeasurementViewModel.ItemChanged -= OnMeasurementItemChanged;
                    }

                    break;

                case MeasurementBaseType.Formula:
                    if (TableItemFormulaViewModel != null)
                    {
                        TableItemFormulaViewModel.ItemChanged -= OnFormulaItemChanged;
                    }

                    break;

                case MeasurementBaseType.Dimensioning:
                    if (TableItemDimensioningViewModel != null)
                    {
                        TableItemDimensioningViewModel.ItemChanged -= OnDimensioningItemChanged;

                        if (TableItemDimensioningViewModel.FabricPieceViewModel != null)
                        {
                            TableItemDimensioningViewModel.FabricPieceViewModel.ItemChanged -=
                                OnDimensioningFabricPieceChanged;
                        }
                    }

                    break;
            }
        }

        /// <summary>
        ///     Determines whether this instance [can drop item] the specified drag drop item.
        /// </summary>
        /// <param name="dragDropItem">The drag drop item.</param>
        /// <returns>
        ///     <c>true</c> if this instance [can drop item] the specified drag drop item; otherwise, <c>false</c>.
        /// </returns>
        public bool CanDropItem(IDragDropItem dragDropItem)
        {
            // This accepts every item; the restriction comes from CanDrag and CanDrop alone.
            return true;
        }

        /// <summary>
        /// Indicates that the language was changed.
        /// </summary>
        public void OnLanguageChanged()
        {
            // Only Description is re-raised, because it is the only text of this row taken from
            // the item's translated data.
            OnPropertyChanged(() => Description);
        }

        #endregion public

        #region internal

        /// <summary>
        /// Sets the selected.
        /// </summary>
        internal void SetIsSelected()
        {
            // Selecting a main row sets both flags. The change notification is raised only on a
            // transition, so repeated calls stay quiet.
            if (!isSelected)
            {
                isSelected = true;
                isSelectedInternal = true;
                OnPropertyChanged(() => IsSelected);
                OnPropertyChanged(() => IsSelectedInternal);
            }

            // The scroll request is raised on every call, even when the row was already selected,
            // so the grid brings it into view again.
            ParentViewModel.OnRequestScrollToItem(this, EventArgs.Empty);
        }

        /// <summary>
        ///     Sets the selected.
        /// </summary>
        internal void SetIsSelectedSubLine()
        {
            // Selecting a sub line sets only IsSelected, leaving IsSelectedInternal untouched, so
            // it is not treated as the primary selection.
            if (!isSelected)
            {
                isSelected = true;
                OnPropertyChanged(() => IsSelected);
            }
        }

        /// <summary>
        /// Unselects this instance.
        /// </summary>
        internal void UnSelect()
        {
            // Each flag is cleared and notified separately, because a sub-line selection may have
            // set only one of them.
            if (isSelected)
            {
                isSelected = false;
                OnPropertyChanged(() => IsSelected);
            }

            if (isSelectedInternal)
            {
                isSelectedInternal = false;
                OnPropertyChanged(() => IsSelectedInternal);
            }
        }

        /// <summary>
        /// Updates the has sub items view.
        /// </summary>
        internal void UpdateHasShowAbleSubItems()
        {
            // HasShowAbleSubItems is computed from other rows, so its binding does not refresh on
            // its own. Callers must invoke this after dependent dimensioning rows are added or
            // removed.
            OnPropertyChanged(() => HasShowAbleSubItems);
        }

        #endregion internal

        #region private

        private void CleanupSizeSpecificItems()
        {
            // ToList takes a snapshot first, because removing items from an ObservableCollection
            // while enumerating it throws.
            foreach (var infoItm in SizeSpecificValuesViewModelItems.Where(itm => itm.ShapeSizeItemViewModel == null).ToList())
            {
                SizeSpecificValuesViewModelItems.Remove(infoItm);
            }
        }

        /// <summary>
        /// Handles the TableItemChanged event of the TableItemDimensioning control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs{TItem}"/> instance containing the event data.</param>
        private void OnDimensioningItemChanged(object sender, EventArgs<TableItemRefDimensioningProperties> e)
        {
            switch (e.Argument)
            {
                case TableItemRefDimensioningProperties.FabricPieceKey:
                case TableItemRefDimensioningProperties.IsHorizontal:
                    OnPropertyChanged(() => Description);
                    break;
            }
        }

        private void OnDimensioningFabricPieceChanged(object sender, EventArgs<TableItemRefFabricPieceProperties> e)
        {
            var fabricPieceProperty = e.Argument;

            switch (fabricPieceProperty)
            {
                case TableItemRefFabricPieceProperties.Description:
                    OnPropertyChanged(() => Description);
                    break;
            }
        }

        /// <summary>
        /// Handles the TableItemChanged event of the TableItemFormula control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs{TItem}"/> instance containing the event data.</param>
        private void OnFormulaItemChanged(object sender, EventArgs<TableItemRefFormulaProperties> e)
        {
            switch (e.Argument)
            {
                case TableItemRefFormulaProperties.Description:
                    OnPropertyChanged(() => Description);
                    break;
                case TableItemRefFormulaProperties.ItemColor:
                    OnPropertyChanged(() => ItemColor);
                    OnPropertyChanged(() => Color);
                    break;
                // A change to a parent's index also changes the derived DisplayIndex of its
                // dimensioning rows, so those rows are notified too.
                case TableItemRefFormulaProperties.Index:
                    OnPropertyChanged(() => DisplayIndex);
                    OnPropertyChanged(() => Number);
                    UpdateDimensioningIndex();
                    break;
                case TableItemRefFormulaProperties.FormulaExpression:
                    OnPropertyChanged(() => FormulaExpression);
                    break;
                // The shown expression is the user-format one, so its change refreshes it too.
                case TableItemRefFormulaProperties.UserFormatFormulaExpression:
                    OnPropertyChanged(() => FormulaExpression);
                    break;
            }
        }

        /// <summary>
        /// Handles the TableItemChanged event of the TableItemMeasurement control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs{TItem}"/> instance containing the event data.</param>
        private void OnMeasurementItemChanged(object sender, EventArgs<TableItemRefMeasurementProperties> e)
        {
            switch (e.Argument)
            {
                case TableItemRefMeasurementProperties.Description:
                    OnPropertyChanged(() => Description);
                    break;
                case TableItemRefMeasurementProperties.ItemColor:
                    OnPropertyChanged(() => ItemColor);
                    OnPropertyChanged(() => Color);
                    break;
                // Number and DisplayIndex both come from the item's index, so they are refreshed
                // together. Dependent dimensioning rows are refreshed after this row.
                case TableItemRefMeasurementProperties.Index:
                    OnPropertyChanged(() => DisplayIndex);
                    OnPropertyChanged(() => Number);
                    UpdateDimensioningIndex();
                    break;
                // The stored cm difference drives both the cm and the inch difference, so both
                // bindings are raised.
                case TableItemRefMeasurementProperties.DifferenceToNextSizeInCm:
                    OnPropertyChanged(() => DifferenceToNextSizeInCm);
                    OnPropertyChanged(() => DifferenceToNextSizeInInch);
                    break;

                case TableItemRefMeasurementProperties.IsPrintOut:
                    OnPropertyChanged(() => IsPrintOut);
                    break;
            }
        }

        /// <summary>
        /// Updates the index.
        /// </summary>
        private void UpdateDimensioningIndex()
        {
            IList<MeasurementBaseWrapperViewModel> itemsToUpdate = null;

            switch (MeasurementBaseType)
            {
                case MeasurementBaseType.Measurement:
                    // ToList takes a snapshot before notifying, so handlers that change AllItems
                    // cannot break the loop.
                    itemsToUpdate =
                        ParentViewModel.AllItems.Where(
                            itm =>
                                itm.IsDimensioning &&
                                itm.TableItemDimensioningViewModel.MeasurementViewModel ==
                                TableItemMeasurementViewModel).ToList();

                    break;
                case MeasurementBaseType.Formula:

                    itemsToUpdate =
                        ParentViewModel.AllItems.Where(
                            itm =>
                                itm.IsDimensioning &&
                                itm.TableItemDimensioningViewModel.FormulaViewModel ==
                                TableItemFormulaViewModel).ToList();


                    break;
            }

            // Stays null for dimensioning rows, which have no dependents.
            if (itemsToUpdate != null)
            {
                foreach (var item in itemsToUpdate)
                {
                    item.UpdateDisplayIndex();
                }
            }
        }

        private void UpdateDisplayIndex()
        {
            // Raised from the parent row, because this row's index is derived from the parent and
            // would not update otherwise.
            OnPropertyChanged(() => DisplayIndex);
        }

        /// <summary>
        ///     Gets or sets a value indicating whether this instance is selected.
        /// </summary>
        /// <value>
        ///     <c>true</c> if this instance is selected; otherwise, <c>false</c>.
        /// </value>
        public bool IsSelected => isSelected;

        /// <summary>
        /// Gets or sets a value indicating whether this instance is selected internal.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance is selected internal; otherwise, <c>false</c>.
        /// </value>
        public bool IsSelectedInternal
        {
            get { return isSelectedInternal; }

            set
            {
                // Unlike the selection methods, this setter notifies on every write, even when the
                // value is unchanged.
                isSelectedInternal = value;
                OnAutoPropertyChanged();
            }
        }

        /// <summary>
        /// Gets a value indicating whether this instance is dimensioning.
        /// </summary>
        /// <value>
        ///   <c>true</c> if this instance is dimensioning; otherwise, <c>false</c>.
        /// </value>
        public bool IsDimensioning => MeasurementBaseType == MeasurementBaseType.Dimensioning;

        /// <summary>
        /// Gets or sets a value indicating whether this instance is formula editor open.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance is formula editor open; otherwise, <c>false</c>.
        /// </value>
        public bool IsFormulaEditorOpen
        {
            get
            {
                // Only formula rows have a formula editor; every other row reports false and
                // ignores writes.
                switch (MeasurementBaseType)
                {
                    case MeasurementBaseType.Formula:
                        return TableItemFormulaViewModel.IsFormulaEditorOpen;
                }

                return false;
            }

            set
            {
                switch (MeasurementBaseType)
                {
                    case MeasurementBaseType.Formula:
                        TableItemFormulaViewModel.IsFormulaEditorOpen = value;
                        break;
                }
            }
        }

        /// <summary>
        /// Gets a value indicating whether this instance is not dimensioning.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance is not dimensioning; otherwise, <c>false</c>.
        /// </value>
        public bool IsNotDimensioning => MeasurementBaseType != MeasurementBaseType.Dimensioning;

        /// <summary>
        /// Gets a value indicating whether this instance is not formula.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance is not formula; otherwise, <c>false</c>.
        /// </value>
        public bool IsNotFormula => MeasurementBaseType != MeasurementBaseType.Formula;

        /// <summary>
        /// Gets or sets a value indicating whether this instance is print out.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance is print out; otherwise, <c>false</c>.
        /// </value>
        public bool IsPrintOut
        {
            get
            {
                // The print flag belongs to the wrapped item. Dimensioning rows report false and
                // ignore writes.
                switch (MeasurementBaseType)
                {
                    case MeasurementBaseType.Measurement:
                        return TableItemMeasurementViewModel.IsPrintOut;
                    case MeasurementBaseType.Formula:
                        return TableItemFormulaViewModel.IsPrintOut;
                }
                return false;
            }

            set
            {
                switch (MeasurementBaseType)
                {
                    case MeasurementBaseType.Measurement:
                        TableItemMeasurementViewModel.IsPrintOut = value;
                        break;
                    case MeasurementBaseType.Formula:
                        TableItemFormulaViewModel.IsPrintOut = value;
                        break;
                }
            }
        }

        #endregion private
    }
}

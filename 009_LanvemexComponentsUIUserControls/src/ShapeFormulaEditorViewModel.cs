/*
 * Backs an editor for a formula's name and expression, opened in one of three ways: on an existing
 * formula item, on a dimensioning item (whose formula is edited along with its correction in
 * stitches), or for a new formula. Each constructor chains to the parameterless one, which
 * subscribes to the shared selection service, so that picking a measurement, formula or concrete
 * dimensioning elsewhere updates the selected item here. In the other direction, moving the caret
 * inside a bracketed name pushes the matching formula or measurement into that service, together
 * with its concrete dimensionings. Choosing an item from the list inserts "[Description] " at the
 * caret or over the selected text. SaveFormulaExpression writes the name, correction and
 * expression inside one transaction, and Cleanup removes the event subscriptions.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using System.Windows;
using Lanvemex.Components.Business;
using Lanvemex.Components.ViewModelFactory;
using Lanvemex.Translation;
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData.Tables;

namespace Lanvemex.Components.UI.UserControls
{
    [HelpTopic(HelpTopicId.Control_ShapeFormularEditor)]
    public class ShapeFormulaEditorViewModel : ViewModelBase
    {
        /// <summary>
        /// Set only by the dimensioning constructor; it is null otherwise, which is why Cleanup
        /// checks it before unsubscribing.
        /// </summary>
        private readonly ITableItemDimensioningViewModel dimensionItem;
        /// <summary>
        /// Set by the formula constructor, or taken from the dimensioning item's FormulaViewModel;
        /// it stays null in the new-formula constructor.
        /// </summary>
        private readonly ITableItemFormulaViewModel formulaItem;

        /// <summary>
        /// Supplies the bounds exposed as MinimumCorrectionValue and MaximumCorrectionValue.
        /// </summary>
        private readonly IValueRangesDistributor valueRanges = DependencyInjectionFactory.GetInstance<IValueRangesDistributor>();
        /// <summary>
        /// Character index into FormulaExpression; setting it through the property can change the
        /// global selection.
        /// </summary>
        private int caretPosition;

        private short correctionValue;

        private string formulaExpression;
        private string formulaName;

        private bool hasNameError;

        private bool isNewFormula;

        private Key16 key;

        /// <summary>
        /// Together with selectionStartPosition, describes a text selection that
        /// InsertSelectedItemInFormulaExpression replaces instead of inserting at the caret.
        /// </summary>
        private string selectedFormulaText;

        /// <summary>
        /// Backing field for SelectedMeasurementItem; the constructors and selection handlers write
        /// it directly, so no text is inserted into the expression.
        /// </summary>
        private ITableItemRefMeasurementOrFormulaBaseViewModel selectedMeasurement;

        private int selectionStartPosition;

        public IGlobalStatus GlobalStatus { get; } = DependencyInjectionFactory.GetInstance<IGlobalStatus>();

        public ShapeFormulaEditorViewModel()
        {
            // These three handlers keep SelectedMeasurementItem in step with the shared selection;
            // Cleanup removes them again.
            this.GlobalStatus.TelrozoSelectionService.SelectedConcreteDimensioningViewModels.SelectedItemsChanged += this.OnSelectedConcreteDimensionChanged;
            this.GlobalStatus.TelrozoSelectionService.SelectedMeasurementViewModels.SelectedItemsChanged += this.OnSelectedMeasurementChanged;
            this.GlobalStatus.TelrozoSelectionService.SelectedFormulaViewModels.SelectedItemsChanged += this.OnSelectedFormulaChanged;
        }

        /// <summary>
        /// Edits an existing formula item; no correction value is shown.
        /// </summary>
        public ShapeFormulaEditorViewModel(ITableItemFormulaViewModel tableItemFormulaViewModel) : this()
        {
            this.IsNewFormula = false;
            this.ShowCorrectionValue = false;
            this.formulaItem = tableItemFormulaViewModel;
            this.ShapeDataViewModel = tableItemFormulaViewModel.ShapeDataViewModel;
            // Keeps the editor's name and expression in step with later changes to the item,
            // through OnFormulaChanged.
            this.formulaItem.ItemChanged += this.OnFormulaChanged;
            this.FormulaExpression = tableItemFormulaViewModel.UserFormatFormulaExpression;
            this.FormulaName = tableItemFormulaViewModel.Description;
            // Starts on the first list entry, the lowest-index measurement, or null when both
            // tables are empty.
            this.selectedMeasurement = this.MeasurementItems.FirstOrDefault();
            // MeasurementItems is rebuilt on every read, so changes to either table only raise a
            // property change to make bindings read it again.
            ReadOnlyObservableCollectionHelper.AddCollectionChanged(
                this.ShapeDataViewModel.GradingDataViewModel.TableMeasurementViewModel.Items, this.OnMeasurementCollectionChanged);

            ReadOnlyObservableCollectionHelper.AddCollectionChanged(
                this.ShapeDataViewModel.GradingDataViewModel.TableFormulaViewModel.Items, this.OnMeasurementCollectionChanged);
        }

        private void OnMeasurementCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            this.OnPropertyChanged(() => this.MeasurementItems);
        }

        /// <summary>
        /// Edits the formula of a dimensioning item and shows its correction in stitches for the
        /// current size.
        /// </summary>
        public ShapeFormulaEditorViewModel(ITableItemDimensioningViewModel tableItemDimensioningViewModel) : this()
        {
            this.isNewFormula = false;
            this.ShowCorrectionValue = true;
            this.dimensionItem = tableItemDimensioningViewModel;
            // Keeps CorrectionValue in step when the current size's correction changes elsewhere.
            this.dimensionItem.CurrentSizeSpecificDimensioningViewModel.ItemChanged += this.OnDimensioningCorrectionChanged;
            ShapeDataViewModel = tableItemDimensioningViewModel.ShapeDataViewModel;
            this.CorrectionValue = tableItemDimensioningViewModel.CurrentSizeSpecificDimensioningViewModel.CorrectionInStitches;
            this.formulaItem = tableItemDimensioningViewModel.FormulaViewModel;
            this.formulaItem.ItemChanged += this.OnFormulaChanged;
            this.FormulaName = tableItemDimensioningViewModel.FormulaViewModel.Description;
            this.FormulaExpression = tableItemDimensioningViewModel.FormulaViewModel.UserFormatFormulaExpression;
            this.selectedMeasurement = this.MeasurementItems.FirstOrDefault();
        }

        /// <summary>
        /// Starts a new formula with an empty expression and the table's suggested name; no formula
        /// or dimensioning item is attached.
        /// </summary>
        public ShapeFormulaEditorViewModel(IShapeDataViewModel shapeDataViewModel) : this()
        {
            this.isNewFormula = true;
            this.ShowCorrectionValue = false;
            this.ShapeDataViewModel = shapeDataViewModel;
            this.formulaExpression = string.Empty;
            this.formulaName = this.ShapeDataViewModel.GradingDataViewModel.TableFormulaViewModel.GetNewItemText();
            this.selectedMeasurement = this.MeasurementItems.FirstOrDefault();
        }

        /// <summary>
        /// A new formula gets a margin of -10 on every side; the other cases get none.
        /// </summary>
        public Thickness AsNewFormulaMargin => this.IsNewFormula ? new Thickness(-10) : new Thickness(0);

        public int CaretPosition
        {
            get { return this.caretPosition; }
            set
            {
                if (this.CaretPosition != value)
                {
                    this.caretPosition = value;
                    // The bracket lookup runs only when the caret is strictly before the end of
                    // the text, so a caret at the very end, such as 7 in "[A] + 2", never changes
                    // the selection.
                    if (this.FormulaExpression.Length > value)
                    {
                        this.SelectFormulaMeasurement();
                    }

                    this.OnAutoPropertyChanged();
                }
            }
        }

        /// <summary>
        /// Compared against the current size's correction on save, and written only when the two
        /// differ.
        /// </summary>
        public short CorrectionValue
        {
            get { return this.correctionValue; }
            set
            {
                if (this.CorrectionValue != value)
                {
                    this.correctionValue = value;
                    this.OnAutoPropertyChanged();
                }
            }
        }

        public string DescriptionValidationErrorText => this.Translation["Table_ShapeMeasurement_ColumnDescription_ErrorText"].ToString();

        public ITableItemDimensioningViewModel DimensionItem => this.dimensionItem;

        public string FormulaExpression
        {
            // Returns an empty string instead of null, so Substring, Insert and Remove in the
            // caret logic always have text to work on.
            get { return this.formulaExpression ?? string.Empty; }
            set
            {
                if (this.formulaExpression != value)
                {
                    this.formulaExpression = value;
                    this.OnAutoPropertyChanged();
                }
            }
        }

        public ITableItemFormulaViewModel FormulaItem => this.formulaItem;

        public string FormulaName
        {
            get { return this.formulaName; }
            set
            {
                if (this.FormulaName != value)
                {
                    this.formulaName = value;
                    this.OnAutoPropertyChanged();
                }
            }
        }

        public bool HasNameError
        {
            get { return this.hasNameError; }
            set
            {
                if (this.HasNameError != value)
                {
                    this.hasNameError = value;
                    this.OnAutoPropertyChanged();
                }
            }
        }

        /// <summary>
        /// Changing the flag also empties the expression backing field.
        /// </summary>
        public bool IsNewFormula
        {
            get { return this.isNewFormula; }
            set
            {
                if (this.IsNewFormula != value)
                {
                    this.isNewFormula = value;

                    this.formulaExpression = string.Empty;
                    this.OnAutoPropertyChanged();
                }
            }
        }

        /// <summary>
        /// Raises a change notification on every assignment, including one with the same value.
        /// </summary>
        public Key16 Key
        {
            get { return this.key; }
            set
            {
                this.key = value;
                this.OnAutoPropertyChanged();
            }
        }

        public double MaximumCorrectionValue => this.valueRanges.Table_ShapeMeasure_GroupValue_CorrectionInStitchUnit_MaxValue_cm;

        /// <summary>
        /// A new list is built on every read: measurements ordered by Index, then a null entry,
        /// then formulas ordered by Index. For example, measurements with indices 2 and 1 and one
        /// formula with index 0 give [m1, m2, null, f0].
        /// </summary>
        public IEnumerable<ITableItemRefMeasurementOrFormulaBaseViewModel> MeasurementItems
        {
            get
            {
                var tmpList = new List<ITableItemRefMeasurementOrFormulaBaseViewModel>();
                var tmp = this.ShapeDataViewModel.GradingDataViewModel.TableMeasurementViewModel.Items.OrderBy(itm => itm.Index);

                var tmp2 = this.ShapeDataViewModel.GradingDataViewModel.TableFormulaViewModel.Items.OrderBy(itm => itm.Index);

                tmpList.AddRange(tmp);
                // The null entry separates the two groups; the SelectedMeasurementItem setter
                // ignores null, so choosing it changes nothing.
                tmpList.Add(null);
                tmpList.AddRange(tmp2);

                return tmpList;
            }
        }

        public double MinimumCorrectionValue => this.valueRanges.Table_ShapeMeasure_GroupValue_CorrectionInStitchUnit_MinValue_cm;

        public string SelectedFormulaText
        {
            get { return this.selectedFormulaText; }
            set
            {
                this.selectedFormulaText = value;
                this.OnAutoPropertyChanged();
            }
        }

        public ITableItemRefMeasurementOrFormulaBaseViewModel SelectedMeasurementItem
        {
            get { return this.selectedMeasurement; }
            set
            {
                // Null and unchanged values are ignored; any other value is inserted into the
                // expression straight away, so code that only wants to mirror a selection writes
                // the field instead.
                if (value != null && this.selectedMeasurement != value)
                {
                    this.selectedMeasurement = value;
                    this.OnAutoPropertyChanged();
                    this.InsertSelectedItemInFormulaExpression();
                }
            }
        }

        public int SelectionStartPosition
        {
            get { return this.selectionStartPosition; }
            set
            {
                this.selectionStartPosition = value;
                this.OnAutoPropertyChanged();
            }
        }

        public IShapeDataViewModel ShapeDataViewModel { get; set; }

        public bool ShowCorrectionValue { get; }

        public override void Cleanup()
        {
            // Only some constructors set these items, so each is checked before unsubscribing.
            if (this.formulaItem != null)
            {
                this.formulaItem.ItemChanged -= this.OnFormulaChanged;
            }

            if (this.dimensionItem != null)
            {
                this.dimensionItem.CurrentSizeSpecificDimensioningViewModel.ItemChanged -= this.OnDimensioningCorrectionChanged;
            }
            // Removes the table collection handlers by the same helper that added them.
            ReadOnlyObservableCollectionHelper.RemoveCollectionChanged(
                this.ShapeDataViewModel.GradingDataViewModel.TableMeasurementViewModel.Items, this.OnMeasurementCollectionChanged);
            ReadOnlyObservableCollectionHelper.RemoveCollectionChanged(
                this.ShapeDataViewModel.GradingDataViewModel.TableFormulaViewModel.Items, this.OnMeasurementCollectionChanged);
            this.GlobalStatus.TelrozoSelectionService.SelectedConcreteDimensioningViewModels.SelectedItemsChanged -= this.OnSelectedConcreteDimensionChanged;
            this.GlobalStatus.TelrozoSelectionService.SelectedMeasurementViewModels.SelectedItemsChanged -= this.OnSelectedMeasurementChanged;
            this.GlobalStatus.TelrozoSelectionService.SelectedFormulaViewModels.SelectedItemsChanged -= this.OnSelectedFormulaChanged;
        }

        /// <summary>
        /// Inserts the selected item as "[Description] ", either over the selected text or at the
        /// caret, and moves the caret past it.
        /// </summary>
        public void InsertSelectedItemInFormulaExpression()
        {
            if (this.SelectedMeasurementItem != null)
            {
                var caretPos = this.CaretPosition;

                if (!string.IsNullOrEmpty(this.SelectedFormulaText))
                {
                    var selectionStartPos = this.SelectionStartPosition;
                    // The selected text is removed from its start position, and the bracketed name
                    // is inserted at that same position.
                    this.FormulaExpression = this.FormulaExpression.Remove(selectionStartPos, this.SelectedFormulaText.Length);
                    this.FormulaExpression = this.FormulaExpression.Insert(selectionStartPos, "[" + this.SelectedMeasurementItem.Description + "] ");
                    // Adding 3 covers the two brackets and the trailing space. With "Chest" and a
                    // selection starting at 4, the caret moves to 12, just after "[Chest] ". There
                    // the nearest bracket before the caret is a closing one, so
                    // SelectFormulaMeasurement changes nothing.
                    this.CaretPosition = selectionStartPos + this.SelectedMeasurementItem.Description.Length + 3;
                }
                else
                {
                    // Without a selection, the name goes in at the caret, and the caret ends up
                    // after the inserted text as above.
                    this.FormulaExpression = this.FormulaExpression.Insert(this.CaretPosition, "[" + this.SelectedMeasurementItem.Description + "] ");
                    this.CaretPosition = caretPos + this.SelectedMeasurementItem.Description.Length + 3;
                }
            }
        }

        internal bool SaveFormulaExpression()
        {
            // Groups the description, correction and expression changes into one transaction unit.
            using(new TransactionUnit(TransactionId.TransactionId_SetShapeMeasurement_2200, true))
            { 
                // The name is assigned before the expression is set, so it is written even when
                // the expression is then rejected.
                this.FormulaItem.Description = this.FormulaName;
                var business = DependencyInjectionFactory.GetInstance<IShaping>();

                // Only the dimensioning constructor shows the correction, so dimensionItem is set
                // whenever this branch runs.
                if (this.ShowCorrectionValue)
                {
                    if (this.dimensionItem.CurrentSizeSpecificDimensioningViewModel.CorrectionInStitches != this.CorrectionValue)
                    {
                        business.MeasurementBusiness.SetCorrectionInStitches(this.dimensionItem, this.dimensionItem.CurrentSizeSpecificDimensioningViewModel.ShapeSizeViewModel, this.CorrectionValue);
                    }
                }

                // The business call reports whether the expression was accepted. On false, the
                // item's FormulaError and ErrorParameters describe the failure, and the method
                // returns false after showing the message.
                var changed = business.MeasurementBusiness.SetFormulaExpression(this.formulaItem, this.formulaExpression);

                if (!changed)
                {
                    // For BadExpression the first error parameter is read as a character position, and
                    // the caret is moved there.
                    if (this.FormulaItem.FormulaError == FormulaError.BadExpression && int.TryParse(this.FormulaItem.ErrorParameters.First(), out var pos))
                    {
                        this.CaretPosition = pos;
                    }

                    // Shows the item's own error text with the translated "Error" caption and a
                    // hand icon.
                    LanvemexMessageBox.Show(this.FormulaItem.GetErrorMessage(), TranslationManager.Translation["Error"].ToString(), MessageBoxButton.OK, MessageBoxImage.Hand);
                }

                return changed;
            }
        }

        /// <summary>
        /// A change of the correction in stitches reloads the correction from the current size.
        /// </summary>
        private void OnDimensioningCorrectionChanged(object sender, EventArgs<SizeSpecificDimensioningViewModelProperties> e)
        {
            var property = e.Argument;
            switch (property)
            {
                // Any other property change is ignored.
                case SizeSpecificDimensioningViewModelProperties.CorrectionInStitches:
                    this.CorrectionValue = this.DimensionItem.CurrentSizeSpecificDimensioningViewModel.CorrectionInStitches;
                    break;
            }
        }

        private void OnFormulaChanged(object sender, EventArgs<TableItemRefFormulaProperties> e)
        {
            var property = e.Argument;
            switch (property)
            {
                // The name is refreshed when the item's description changes.
                case TableItemRefFormulaProperties.Description:
                    this.FormulaName = this.formulaItem.Description;
                    break;
                // Either expression property reloads the user-format text, which is the form shown
                // in the editor.
                case TableItemRefFormulaProperties.FormulaExpression:
                case TableItemRefFormulaProperties.UserFormatFormulaExpression:
                    this.FormulaExpression = this.formulaItem.UserFormatFormulaExpression;
                    break;
            }
        }

        /// <summary>
        /// Each selected concrete dimensioning is matched by reference to its measurement or
        /// formula in MeasurementItems. The match, or null, is written to the field, so nothing is
        /// inserted, and the last selected item is the one that remains. An empty selection leaves
        /// the current item as it is.
        /// </summary>
        private void OnSelectedConcreteDimensionChanged(object sender, EventArgs<IEnumerable<IConcreteDimensioningViewModel>> e)
        {
            foreach (var tableItemMeasurementViewModel in this.GlobalStatus.TelrozoSelectionService.SelectedConcreteDimensioningViewModels.SelectedItems)
            {
                var measurement = this.MeasurementItems.FirstOrDefault(itm => itm == tableItemMeasurementViewModel.TableItemDimensioningViewModel.MeasurementOrFormulaBaseViewModel);
                this.selectedMeasurement = measurement;

                this.OnPropertyChanged(() => this.SelectedMeasurementItem);
            }
        }

        private void OnSelectedFormulaChanged(object sender, EventArgs<IEnumerable<ITableItemFormulaViewModel>> e)
        {
            // Same pattern for selected formulas, which are matched by reference against the
            // formula part of the list.
            foreach (var tableItemFormulaViewModel in this.GlobalStatus.TelrozoSelectionService.SelectedFormulaViewModels.SelectedItems)
            {
                var formula = this.MeasurementItems.FirstOrDefault(itm => itm == tableItemFormulaViewModel);
                this.selectedMeasurement = formula;

                this.OnPropertyChanged(() => this.SelectedMeasurementItem);
            }
        }

        private void OnSelectedMeasurementChanged(object sender, EventArgs<IEnumerable<ITableItemMeasurementViewModel>> e)
        {
            // Same pattern for selected measurements.
            foreach (var tableItemMeasurementViewModel in this.GlobalStatus.TelrozoSelectionService.SelectedMeasurementViewModels.SelectedItems)
            {
                var measurement = this.MeasurementItems.FirstOrDefault(itm => itm == tableItemMeasurementViewModel);
                this.selectedMeasurement = measurement;

                this.OnPropertyChanged(() => this.SelectedMeasurementItem);
            }
        }

        /// <summary>
        /// Finds the bracketed name around the caret and selects the formula or measurement with
        /// that description. Example: in "[Chest] * 2 + [Waist]" with the caret at 3, the text
        /// before the caret is "[Ch" (open1 0, close1 -1). The text after it is "est] * 2 +
        /// [Waist]" (close2 3, open2 11), so the name is "Chest".
        /// </summary>
        private void SelectFormulaMeasurement()
        {
            var expBef = this.FormulaExpression.Substring(0, this.CaretPosition);
            var expAfter = this.FormulaExpression.Substring(this.CaretPosition, this.FormulaExpression.Length - this.CaretPosition);
            var changeFormula = true;

            var open1 = expBef.LastIndexOf('[');
            var close1 = expBef.LastIndexOf(']');

            // Without a '[' before the caret, the caret is not inside a name.
            if(open1 == -1)
            {
                changeFormula = false;
            }

            // A ']' after the last '[' means that bracket is already closed before the caret.
            if(close1 > open1)
            {
                changeFormula = false;
            }

            var close2 = expAfter.IndexOf(']');
            var open2 = expAfter.IndexOf('[');

            // A '[' that comes after the caret but before the first ']' means the caret lies
            // between two names.
            if(close2 > open2 && open2 != -1)
            {
                changeFormula = false;
            }

            if (close2 == -1)
            {
                changeFormula = false;
            }

            if (changeFormula)
            {
                // Keeps the text from the opening bracket to the closing bracket, both included,
                // and joins the two halves.
                expBef = expBef.Substring(open1, expBef.Length - open1);
                expAfter = expAfter.Substring(0, close2 + 1);

                var formulaToSelect = expBef + expAfter;

                if (formulaToSelect.StartsWith("[") && formulaToSelect.EndsWith("]"))
                {
                    formulaToSelect = formulaToSelect.Substring(1, formulaToSelect.Length - 2);
                    var itemSelected = false;

                    // Formulas are searched first, so a formula whose description matches a
                    // measurement's takes precedence.
                    var formula = this.ShapeDataViewModel.GradingDataViewModel.TableFormulaViewModel.Items
                        .FirstOrDefault(itm => itm.Description == formulaToSelect);

                    if (formula != null)
                    {
                        // The other two selections are emptied first, so only the found formula
                        // stays selected.
                        this.GlobalStatus.TelrozoSelectionService.SelectedConcreteDimensioningViewModels.SelectedItems = new List<IConcreteDimensioningViewModel>();
                        this.GlobalStatus.TelrozoSelectionService.SelectedMeasurementViewModels.SelectedItems = new List<ITableItemMeasurementViewModel>();
                        this.GlobalStatus.TelrozoSelectionService.SelectedFormulaViewModels.SelectedItems = new[] { formula };
                        itemSelected = true;
                    }
                    else
                    {
                        var measurement = this.ShapeDataViewModel.GradingDataViewModel.TableMeasurementViewModel.Items
                            .FirstOrDefault(itm => itm.Description == formulaToSelect);

                        if (measurement != null)
                        {
                            // Likewise, only the found measurement stays selected.
                            this.GlobalStatus.TelrozoSelectionService.SelectedConcreteDimensioningViewModels.SelectedItems = new List<IConcreteDimensioningViewModel>();
                            this.GlobalStatus.TelrozoSelectionService.SelectedFormulaViewModels.SelectedItems = new List<ITableItemFormulaViewModel>();
                            this.GlobalStatus.TelrozoSelectionService.SelectedMeasurementViewModels.SelectedItems = new[] { measurement };
                            itemSelected = true;
                        }
                    }

                    if (itemSelected)
                    {
                        // Once a formula or measurement is selected, the concrete dimensionings
                        // that use it are selected as well.
                        this.SetDimensioningToGlobalStatus();
                    }
                }
            }
        }
        /// <summary>
        /// Gathers the dimensioning rows whose measurement or formula is, by reference, one of the
        /// selected ones, and flattens their ConcreteDimensioningCollection.
        /// </summary>
        private void SetDimensioningToGlobalStatus()
        {
            var dimItems = new List<ITableItemDimensioningViewModel>();
            foreach (var tableItemMeasurementViewModel in this.GlobalStatus.TelrozoSelectionService.SelectedMeasurementViewModels.SelectedItems)
            {
                dimItems.AddRange(this.ShapeDataViewModel.GradingDataViewModel.TableDimensioningViewModel.Items
                    .Where(itm => itm.MeasurementViewModel == tableItemMeasurementViewModel));
            }

            foreach (var tableItemFormulaViewModel in this.GlobalStatus.TelrozoSelectionService.SelectedFormulaViewModels.SelectedItems)
            {
                dimItems.AddRange(this.ShapeDataViewModel.GradingDataViewModel.TableDimensioningViewModel.Items
                    .Where(itm => itm.FormulaViewModel == tableItemFormulaViewModel));
            }

            var concreteDimensioningViewModels = dimItems
                .SelectMany(itm => itm.ConcreteDimensioningCollection).ToList();

            // Replaces the concrete dimensioning selection, with an empty list when no row
            // matches.
            this.GlobalStatus.TelrozoSelectionService.SelectedConcreteDimensioningViewModels.SelectedItems = concreteDimensioningViewModels;
        }
    }
}

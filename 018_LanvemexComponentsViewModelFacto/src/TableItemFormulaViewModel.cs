/*
 * Presents one formula row to the UI. Most properties read straight from the data item, and their
 * setters write back inside a BodyGrading transaction through TransactionManagerHelper. Change
 * notifications flow the other way: the constructor subscribes to the data item's TableItemChanged
 * event, and OnTableItemChanged turns each reported property into PropertyChanged notifications
 * before re-firing it through the weak ItemChanged event. Editor state (the calculation
 * expression, the current error and its parameters, whether the editor is open) lives only in this
 * view model, and GetErrorMessage turns it into translated text. Cleanup must be called to detach
 * from the data item.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.Linq;
using NCalc;
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData.Tables;
using Lanvemex.Components.Infrastructure;

namespace Lanvemex.Components.ViewModelFactory
{
    [DebuggerDisplay("{DebuggerDisplay}")]
    public class TableItemFormulaViewModel : TableItemRefMeasurementOrFormulaBaseViewModel<TableFormulaViewModel, ITableItemRefFormula>, ITableItemFormulaViewModel
    {
        /// <summary>
        /// Backs ItemChanged; subscribers are kept by UiWeakEvent rather than in a plain delegate
        /// field.
        /// </summary>
        private readonly UiWeakEvent itemChangedUiWeakEvent = new UiWeakEvent();
        private Expression calculationExpression;
        /// <summary>
        /// Starts as an empty list so that the Equals call in the ErrorParameters setter has an
        /// instance to call on.
        /// </summary>
        private IEnumerable<string> errorParameters = new List<string>();
        private FormulaError formulaError;
        private bool isFormulaEditorOpen;

        public TableItemFormulaViewModel(TableFormulaViewModel parentViewModel, ITableItemRefFormula tableDataItem) : base(parentViewModel, tableDataItem)
        {
            DataItem.TableItemChanged += OnTableItemChanged;
        }

        /// <summary>
        /// This value is held only in this view model, not in the data item. Unlike
        /// FormulaExpression, it is set without a transaction and raises PropertyChanged directly,
        /// and only when the value changes.
        /// </summary>
        public Expression CalculationExpression
        {
            get
            {
                return calculationExpression;
            }
            set
            {
                if (CalculationExpression != value)
                {
                    calculationExpression = value;
                    OnAutoPropertyChanged();
                }
            }
        }

        public ITableFormulaViewModel TableFormulaViewModel
        {
            get
            {
                return ParentViewModel;
            }
        }

        public string DebuggerDisplay
        {
            get
            {
                return $"{typeof(TableItemFormulaViewModel).Name} {nameof(Key)} : {Key.Key} \t {nameof(Description)} : " +
                       $"{Description}\t {nameof(UserFormatFormulaExpression)} : {UserFormatFormulaExpression}";
            }
        }

        /// <summary>
        /// Equals is called on the current sequence, and for the initial List&lt;string&gt; that is
        /// reference equality. Assigning a new sequence with the same contents therefore still
        /// raises a change.
        /// </summary>
        public IEnumerable<string> ErrorParameters
        {
            get
            {
                return errorParameters;
            }

            set
            {
                if (!ErrorParameters.Equals(value))
                {
                    errorParameters = value;
                    OnAutoPropertyChanged();
                }
            }
        }

        public FormulaError FormulaError
        {
            get
            {
                return formulaError;
            }
            set
            {
                if (FormulaError != value)
                {
                    formulaError = value;
                    OnAutoPropertyChanged();
                }
            }
        }

        /// <summary>
        /// The setter raises no notification itself. PropertyChanged for this property comes from
        /// OnTableItemChanged once the data item reports the change, and the same holds for
        /// IsPrintOut, UsedMeasurementOrFormula and UserFormatFormulaExpression.
        /// </summary>
        public string FormulaExpression
        {
            get
            {
                return DataItem.FormulaExpression;
            }
            set
            {
                if (FormulaExpression != value)
                {
                    TransactionManagerHelper.UseTransaction(TransactionId.BodyGrading, () => DataItem.FormulaExpression = value);
                }
            }
        }

        public override bool IsFormula
        {
            get
            {
                return true;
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
        /// Unlike the other setters, this one raises PropertyChanged on every assignment, even when
        /// the value is unchanged.
        /// </summary>
        public bool IsFormulaEditorOpen
        {
            get
            {
                return isFormulaEditorOpen;
            }
            set
            {
                isFormulaEditorOpen = value;
                OnAutoPropertyChanged();
            }
        }

        /// <summary>
        /// Climbs three levels: the formula table, then the grading data view model, then that view
        /// model's parent.
        /// </summary>
        public override IShapeDataViewModel ShapeDataViewModel
        {
            get
            {
                return ParentViewModel.ParentViewModel.ParentViewModel;
            }
        }

        /// <summary>
        /// Never returns null, because a missing array becomes a new empty array on each read.
        /// Arrays compare by reference, so the setter writes whenever a different array instance is
        /// given, even if it holds the same elements.
        /// </summary>
        public UsedMeasurementOrFormulaReference[] UsedMeasurementOrFormula
        {
            get
            {
                if (DataItem.UsedMeasurementOrFormula == null)
                {
                    return new UsedMeasurementOrFormulaReference[0];
                }
                return DataItem.UsedMeasurementOrFormula;
            }
            set
            {
                if (UsedMeasurementOrFormula != value)
                {
                    TransactionManagerHelper.UseTransaction(TransactionId.BodyGrading, () => DataItem.UsedMeasurementOrFormula = value);
                }
            }
        }

        public string UserFormatFormulaExpression
        {
            get
            {
                return DataItem.UserFormatFormulaExpression;
            }
            set
            {
                if (UserFormatFormulaExpression != value)
                {
                    TransactionManagerHelper.UseTransaction(TransactionId.BodyGrading, () => DataItem.UserFormatFormulaExpression = value);
                }
            }
        }

        /// <summary>
        /// Builds the translated text for the current FormulaError, and any value not listed yields
        /// an empty string. UsedInOtherFormula and BadExpression read ErrorParameters.First(), so
        /// they expect at least one parameter.
        /// </summary>
        public string GetErrorMessage()
        {
            var message = string.Empty;

            switch (FormulaError)
            {
                case FormulaError.NotAllDimensioningsExists:
                    message = Lanvemex.Translation.TranslationManager.Translation["FormulaEditor_MsgBox_DimensioningDoesNotExists"].ToString();
                    break;
                case FormulaError.NameAlreadyExists:
                    message = Lanvemex.Translation.TranslationManager.Translation["FormulaEditor_MsgBox_NameAlreadyExists"].ToString();
                    break;
                case FormulaError.InvalidMeasurements:
                    message = Lanvemex.Translation.TranslationManager.Translation["FormulaEditor_MsgBox_InvalidMeasurements"].ToString();
                    // With parameters "a" and "b" this gives "<text>a, b, ", and the trailing
                    // separator is trimmed below.
                    message = ErrorParameters.Aggregate(message, (current, errorParameter) => current + errorParameter + ", ");
                    break;
                case FormulaError.SelfUsage:
                    message = Lanvemex.Translation.TranslationManager.Translation["FormulaEditor_MsgBox_SelfUsage"].ToString();
                    break;
                case FormulaError.UsedInOtherFormula:
                    // The text starts with this formula's own description, then the translated
                    // text, then the first error parameter.
                    message += Description;
                    message += Lanvemex.Translation.TranslationManager.Translation["FormulaEditor_MsgBox_UsedInOtherFormula"].ToString();
                    message += ErrorParameters.First();
                    break;
                case FormulaError.NoMeasurementFoundForKey:
                    message = Lanvemex.Translation.TranslationManager.Translation["FormulaEditor_MsgBox_NoMeasurementFoundForKey"].ToString();
                    message = ErrorParameters.Aggregate(message, (current, errorParameter) => current + errorParameter + ", ");
                    break;
                case FormulaError.BadExpression:
                    message += Lanvemex.Translation.TranslationManager.Translation["FormulaEditor_MsgBox_BadExpression"].ToString();
                    int temp;
                    // The position line is added only when the first parameter parses as an
                    // integer, and the number is printed in invariant culture.
                    if (int.TryParse(ErrorParameters.First(), out temp))
                    {
                        message += Environment.NewLine;
                        message += Lanvemex.Translation.TranslationManager.Translation["FormulaEditor_MsgBox_Position"].ToString();
                        message += " ";
                        message += temp.ToString(CultureInfo.InvariantCulture);
                    }
                    break;
            }
            // Delete Spaces and Commas if Message ends with them e.g: Report these dimension keys: swa, swb,
            message = message.TrimEnd(' ', ',');

            return message;
        }

        /// <summary>
        /// Passes data-item changes on to listeners after this view model has raised its own
        /// PropertyChanged notifications.
        /// </summary>
        public event EventHandler<EventArgs<TableItemRefFormulaProperties>> ItemChanged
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
        /// Detaches the handler added in the constructor; until this runs, the data item's event
        /// keeps a reference to this view model.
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
        /// Maps each reported data property to the view model properties built from it. Description
        /// also refreshes DescriptionWithoutTranslation, and Index also refreshes DisplayIndex.
        /// Values not listed raise no PropertyChanged.
        /// </summary>
        private void OnTableItemChanged(object sender, EventArgs<TableItemRefFormulaProperties> eventArgs)
        {
            switch (eventArgs.Argument)
            {
                case TableItemRefFormulaProperties.Key:
                    OnPropertyChanged(() => Key);
                    break;
                case TableItemRefFormulaProperties.IsUsed:
                    OnPropertyChanged(() => IsUsed);
                    break;
                case TableItemRefFormulaProperties.IsUsedForSave:
                    OnPropertyChanged(() => IsUsedForSave);
                    break;
                case TableItemRefFormulaProperties.Description:
                    OnPropertyChanged(() => Description);
                    OnPropertyChanged(() => DescriptionWithoutTranslation);
                    break;
                case TableItemRefFormulaProperties.ItemColor:
                    OnPropertyChanged(() => ItemColor);
                    break;
                case TableItemRefFormulaProperties.ShapeTypeControlId:
                    OnPropertyChanged(() => ShapeTypeControlId);
                    break;
                case TableItemRefFormulaProperties.FormulaExpression:
                    OnPropertyChanged(() => FormulaExpression);
                    break;
                case TableItemRefFormulaProperties.UserFormatFormulaExpression:
                    OnPropertyChanged(() => UserFormatFormulaExpression);
                    break;
                case TableItemRefFormulaProperties.UsedMeasurementOrFormula:
                    OnPropertyChanged(() => UsedMeasurementOrFormula);
                    break;
                case TableItemRefFormulaProperties.IsPrintOut:
                    OnPropertyChanged(() => IsPrintOut);
                    break;
                case TableItemRefFormulaProperties.Index:
                    OnPropertyChanged(() => Index);
                    OnPropertyChanged(() => DisplayIndex);
                    break;
            }
            // Fired for every argument, including those the switch does not handle, and always
            // after the PropertyChanged calls above.
            itemChangedUiWeakEvent.FireEvent(this, new EventArgs<TableItemRefFormulaProperties>(eventArgs.Argument));
        }
    }
}

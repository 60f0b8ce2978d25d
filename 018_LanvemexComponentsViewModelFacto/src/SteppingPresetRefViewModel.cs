using System;
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData.Tables;
using Lanvemex.Components.Infrastructure;
using Lanvemex.Components.UI;

namespace Lanvemex.Components.ViewModelFactory
{
    /// <summary>
    /// This view model represents the default values and the absolut values for
    /// the stepping preset of the stepping line item detail view.
    /// </summary>
    public class SteppingPresetRefViewModel : BindingBase, ISteppingPresetRefViewModel
    {
        #region fields

        private readonly UiWeakEvent itemChangedUiWeakEvent = new UiWeakEvent();

        #endregion fields

        #region construction

        /// <summary>
        /// Subscribes to model changes. Cleanup must be called to remove this handler, because the
        /// model holds a reference to this view model.
        /// </summary>
        public SteppingPresetRefViewModel(ISteppingPresetRef steppingPresetRef)
        {
            SteppingPresetRef = steppingPresetRef;
            SteppingPresetRef.Changed += OnSteppingPresetChanged;
        }

        #endregion construction

        #region properties

        /// <summary>
        /// Gets or sets the step height narrowing for this object.
        /// </summary>
        public int StepHeightNarrowing
        {
            get { return SteppingPresetRef.StepHeightNarrowing; }
            set
            {
                // Unchanged values are skipped so that no empty transaction is recorded in the
                // undo history.
                if (StepHeightNarrowing == value)
                {
                    return;
                }

                // All four step values use the same transaction id, so each edit becomes a single
                // undoable step.
                TransactionManagerHelper.UseTransaction((TransactionId)60060, () => SteppingPresetRef.StepHeightNarrowing = value);
            }
        }

        /// <summary>
        /// Gets or sets the step height widening for this object.
        /// </summary>
        public int StepHeightWidening
        {
            get { return SteppingPresetRef.StepHeightWidening; }
            set
            {
                if (StepHeightWidening == value)
                {
                    return;
                }

                TransactionManagerHelper.UseTransaction((TransactionId)60060, () => SteppingPresetRef.StepHeightWidening = value);
            }
        }

        /// <summary>
        /// Holds the model of this view model.
        /// </summary>
        public ISteppingPresetRef SteppingPresetRef { get; set; }

        /// <summary>
        /// Gets or sets the step width narrowing for this object.
        /// </summary>
        public int StepWidthNarrowing
        {
            get { return SteppingPresetRef.StepWidthNarrowing; }
            set
            {
                if (StepWidthNarrowing == value)
                {
                    return;
                }

                TransactionManagerHelper.UseTransaction((TransactionId)60060, () => SteppingPresetRef.StepWidthNarrowing = value);
            }
        }

        /// <summary>
        /// Gets or sets the step width widening for this object.
        /// </summary>
        public int StepWidthWidening
        {
            get { return SteppingPresetRef.StepWidthWidening; }
            set
            {
                if (StepWidthWidening == value)
                {
                    return;
                }

                TransactionManagerHelper.UseTransaction((TransactionId)60060, () => SteppingPresetRef.StepWidthWidening = value);
            }
        }

        #endregion properties

        #region methods

        /// <summary>
        /// Removes only the model subscription. ItemChanged listeners are held weakly and need no
        /// removal.
        /// </summary>
        public void Cleanup()
        {
            SteppingPresetRef.Changed -= OnSteppingPresetChanged;
        }
        #endregion methods

        #region event definitions

        /// <summary>
        /// Registration for the item changed event.
        /// </summary>
        public event EventHandler<EventArgs<SteppingPresetRefProperties>> ItemChanged
        {
            add => itemChangedUiWeakEvent.Add(value);
            remove => itemChangedUiWeakEvent.Remove(value);
        }

        #endregion event definitions

        #region methods
        public void OnLanguageChanged()
        {
            // Refreshes the bound Translation text after the UI language is switched.
            OnPropertyChanged(() => Translation);
        }

        private void OnSteppingPresetChanged(object sender, EventArgs<SteppingPresetRefProperties> e)
        {
            switch (e.Argument)
            {
                case SteppingPresetRefProperties.StepWidthNarrowing:
                    OnPropertyChanged(() => StepWidthNarrowing);
                    break;

                case SteppingPresetRefProperties.StepHeightNarrowing:
                    OnPropertyChanged(() => StepHeightNarrowing);
                    break;

                case SteppingPresetRefProperties.StepWidthWidening:
                    OnPropertyChanged(() => StepWidthWidening);
                    break;

                case SteppingPresetRefProperties.StepHeightWidening:
                    OnPropertyChanged(() => StepHeightWidening);
                    break;

                // Any property not listed here throws. A new SteppingPresetRefProperties member
                // must get a case before the model raises it.
                default:
                    throw new ArgumentOutOfRangeException();
            }

            // Listeners are notified after the bindings have been refreshed.
            itemChangedUiWeakEvent.FireEvent(this, e);
        }
        #endregion methods
    }
}

/*
 * Wraps one main take-down control data object for display and editing, covering the Index and W0
 * instructions. The instruction selects the translated display text, the indicator and, for W0
 * only, a text that includes the numeric value; the constructor builds all three. Key, IsUsed and
 * SortIndex return fixed answers, and PossibleValues offers the values 0 to 15 for selection.
 * Changing Value refreshes only the valued text, and changing the instruction refreshes nothing.
 */
using Lanvemex.Components.Data;
using static Lanvemex.Components.Data.Constants;
using Lanvemex.Components.Data.PatternData;
using Lanvemex.Components.Data.PatternData.State;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows.Media;

namespace Lanvemex.Components.ViewModelFactory
{
    /// <summary>
    /// <see cref="IControlDataRepositoryItem<IControlDataTakeDownMainRw>"/> for <see cref="TakeDownMainAdditionalViewModel"/>
    /// </summary>
    public class TakeDownMainAdditionalItemViewModel : ControlDataRepositoryItem<IControlDataTakeDownMainRw>, ITakeDownMainAdditionalItemViewModel
    {
        public TakeDownMainAdditionalItemViewModel(IControlDataTakeDownMainRw controlData) : base(controlData)
        {
            SetDisplayName();
            SetIndicator();
            SetDisplayTextWithValue();
        }

        /// <summary>
        /// <see cref="IControlDataKey16.Key"/>
        /// </summary>
        public Data.Key16 Key
        {
            get
            {
                // Always the empty key, whatever the wrapped control data holds.
                return Key16.Empty;
            }
        }

        /// <summary>
        /// Is <see cref="IControlDataTakeDownMainRw"/> used by production
        /// </summary>
        public bool IsUsed
        {
            get
            {
                // Always true; nothing here checks the wrapped data.
                return true;
            }
        }

        /// <summary>
        /// Gets or sets <see cref="IControlDataTakeDownMainRw.TakeDownMainInstruction"/>
        /// </summary>
        public Data.PatternData.State.IControlDataEnums.TakeDownMain TakeDownMainInstruction
        {
            get
            {
                return ControlData.TakeDownMainInstruction;
            }
            set
            {
                // Writes through and notifies on change only. The display text, indicator and
                // valued text stay as built for the previous instruction.
                if (ControlData.TakeDownMainInstruction != value)
                {
                    ControlData.TakeDownMainInstruction = value;
                    OnAutoPropertyChanged();
                }
            }
        }

        public int SortIndex
        {
            get
            {
                // Always 0, so every item of this type reports the same sort position.
                return 0;
            }
        }

        /// <summary>
        /// Gets or sets <see cref="IControlDataTakeDownMainRw.Value"/>
        /// </summary>
        public ushort Value
        {
            get
            {
                return ControlData.Value;
            }
            set
            {
                // The setter does not check against PossibleValues, so any ushort up to 65535 is
                // stored.
                if (ControlData.Value != value)
                {
                    ControlData.Value = value;
                    // The text is refreshed before the notification, so listeners see the updated
                    // text. The indicator is not refreshed, so an Index indicator keeps the
                    // number it showed at construction.
                    SetDisplayTextWithValue();
                    OnAutoPropertyChanged();
                }
            }
        }

        /// <summary>
        /// Gets <see cref="IControlDataTakeDownMainRw.Value"/> possible selection
        /// </summary>
        public IEnumerable<ushort> PossibleValues
        {
            get
            {
                // A new lazy sequence of 16 values, 0 to 15, is produced on each read, since
                // Range(0, 16) counts 16 numbers starting at 0.
                return Enumerable.Range(0, 16).Select(d => (ushort)d);
            }
        }

        protected sealed override void SetDisplayName()
        {
            string translationKey = string.Empty;
            // Index and W0 each choose a translation key. Any other instruction leaves the key
            // empty.
            switch (TakeDownMainInstruction)
            {
                case IControlDataEnums.TakeDownMain.Index:
                    translationKey = "ViewModelFactory_ControlDataTakeDownMainAdditional_RepositoryItemDisplayTextTableIndex";
                    break;
                case IControlDataEnums.TakeDownMain.W0:
                    translationKey = "ViewModelFactory_ControlDataTakeDownMainAdditional_RepositoryItemDisplayTextW0";
                    break;
            }
            DisplayText = Translation[translationKey].ToString();
        }

        protected sealed override void SetIndicator()
        {
            // There is no default branch, so an instruction other than Index or W0 leaves
            // IndicatorText and IndicatorColor as they already were.
            switch (TakeDownMainInstruction)
            {
                case IControlDataEnums.TakeDownMain.Index:
                    // Index shows the raw number on a transparent background. For example,
                    // Value 7 gives "7".
                    IndicatorText = Value.ToString(CultureInfo.InvariantCulture);
                    IndicatorColor = Colors.Transparent;
                    break;
                case IControlDataEnums.TakeDownMain.W0:
                    IndicatorText = "W0";
                    IndicatorColor = Colors.White;
                    break;
            }
        }

        private void SetDisplayTextWithValue()
        {
            // Only W0 builds this text: the translated W0 label, a space and the value. For
            // example, Value 3 gives the label followed by " 3". For Index the text is never set
            // here.
            switch (TakeDownMainInstruction)
            {
                case IControlDataEnums.TakeDownMain.W0:
                    DisplayTextWithValue = $"{Translation["ViewModelFactory_ControlDataTakeDownMainAdditional_RepositoryItemDisplayTextW0"]} {Value}";
                    break;
            }
        }
    }
}

/*
 * Presents one comb control data object as a repository item whose label, indicator and extra
 * valued text come from the comb instruction and, for the Top instruction, from the signed top
 * position. Both values are stored in the wrapped control data and read back through the
 * properties. Each setter rebuilds the parts that depend on what it changed, then announces the
 * property, and writes nothing when the value is unchanged. PossibleValues supplies the list of
 * positions offered for selection.
 */
namespace Lanvemex.Components.ViewModelFactory
{
    using Lanvemex.Components.Data.PatternData.State;
    using Lanvemex.Components.Infrastructure;
    using System.Collections.Generic;
    using System.Linq;

    /// <summary>
    /// Contains the CombItemViewModel class
    /// </summary>
    public class CombItemViewModel : ControlDataRepositoryItem<IControlDataCombRw>, ICombItemViewModel
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="CombItemViewModel" /> class
        /// </summary>
        /// <param name="controlData">Settable comb control data</param>
        public CombItemViewModel(IControlDataCombRw controlData) : base(controlData)
        {
            // All three read the control data handed to the base constructor, and none of them
            // reads what another produces, so their order here does not change the result.
            this.SetDisplayName();
            this.SetIndicator();
            this.SetDisplayTextWithValue();
        }

        /// <summary>
        /// Gets or sets the top position.
        /// </summary>
        public sbyte TopPosition
        {
            get
            {
                return this.ControlData.TopPosition;
            }
            set
            {
                if (this.ControlData.TopPosition != value)
                {
                    this.ControlData.TopPosition = value;
                    // The indicator and the valued text both depend on the position, so both are refreshed.
                    this.SetIndicator();
                    this.SetDisplayTextWithValue();

                    this.OnAutoPropertyChanged();
                }
            }
        }

        /// <summary>
        /// Gets the possible top position values.
        /// </summary>
        public IEnumerable<sbyte> PossibleValues
        {
            get
            {
                // Enumerable.Range(-22, 48) yields -22 through 25 inclusive (-22 + 48 - 1 = 25),
                // each cast to sbyte, and a new sequence is built on every get. The TopPosition
                // setter does not check values against this list.
                return Enumerable.Range(-22, 48).Select(d => (sbyte)d);
            }
        }

        /// <summary>
        /// Gets or sets the CombInstruction
        /// </summary>
        public IControlDataEnums.Comb CombInstruction
        {
            get
            {
                return this.ControlData.CombInstruction;
            }
            set
            {
                if (this.ControlData.CombInstruction != value)
                {
                    this.ControlData.CombInstruction = value;
                    // The name, indicator and valued text all depend on the instruction, so all are rebuilt.
                    this.SetDisplayName();
                    this.SetIndicator();
                    this.SetDisplayTextWithValue();
                    
                    this.OnAutoPropertyChanged();
                }
            }
        }

        /// <summary>
        /// Sets the name of the display (e.g. for UI in MenuItems etc.).
        /// </summary>
        protected sealed override void SetDisplayName()
        {
            var displayText = string.Empty;
            // The Top instruction uses the same label key whatever the position; the offset
            // appears in DisplayTextWithValue instead.
            switch (this.CombInstruction)
            {
                case IControlDataEnums.Comb.WaitPosition:
                    displayText = "ViewModelFactory_ControlDataComb_RepositoryItemDisplayTextPositionWait";
                    break;
                case IControlDataEnums.Comb.Top:
                    displayText = "ViewModelFactory_ControlDataComb_RepositoryItemDisplayTextPositionTop0";
                    break;
                case IControlDataEnums.Comb.Open:
                    displayText = "ViewModelFactory_ControlDataComb_RepositoryItemDisplayTextPositionOpen";
                    break;
            }

            this.DisplayText = this.Translation[displayText].ToString();
        }

        /// <summary>
        /// Sets the indicator items.
        /// </summary>
        protected sealed override void SetIndicator()
        {
            switch (this.CombInstruction)
            {
                case IControlDataEnums.Comb.WaitPosition:
                    this.IndicatorText = "=-=";
                    this.IndicatorColor = System.Windows.Media.Color.FromRgb(247, 255, 13);
                    break;
                case IControlDataEnums.Comb.Top:
                    // The sign of TopPosition refines the symbol: for example 3 gives "^+", -2
                    // gives "^-", and 0 keeps "^0". This is the only case that reads the position.
                    this.IndicatorText = "^0";
                    if (TopPosition > 0) this.IndicatorText = "^+";
                    else if (TopPosition < 0) this.IndicatorText = "^-";
                    this.IndicatorColor = System.Windows.Media.Color.FromArgb(255, 152, 244, 152);
                    break;
                case IControlDataEnums.Comb.Open:
                    this.IndicatorText = "=O=";
                    this.IndicatorColor = System.Windows.Media.Color.FromRgb(255, 150, 150);
                    break;
                default:
                    this.IndicatorText = "-";
                    this.IndicatorColor = System.Windows.Media.Colors.White;
                    break;
            }
        }

        /// <summary>
        /// Sets the display text with value.
        /// </summary>
        private void SetDisplayTextWithValue()
        {
            var displayTextWithValue = string.Empty;
            switch (this.CombInstruction)
            {
                case IControlDataEnums.Comb.Top:
                    // A key is chosen only for Top with a non-zero position: a positive value
                    // picks the higher text, a negative value the deeper text, and zero picks
                    // none.
                    displayTextWithValue = this.TopPosition > 0 ? 
                                                "ViewModelFactory_ControlDataComb_RepositoryItemDisplayTextPositionTopHigher" : 
                                                this.TopPosition < 0 ? "ViewModelFactory_ControlDataComb_RepositoryItemDisplayTextPositionTopDeeper" : 
                                                string.Empty;
                    break;
            }

            // The chosen translation is used as a format pattern with TopPosition as its argument,
            // so Top at -4 formats the deeper pattern with -4. When no key was chosen,
            // DisplayTextWithValue is set to string.Empty.
            this.DisplayTextWithValue = !string.IsNullOrEmpty(displayTextWithValue) ? 
                                           string.Format(this.Translation[displayTextWithValue].ToString(), this.TopPosition) :
                                           displayTextWithValue;
        }
    }
}

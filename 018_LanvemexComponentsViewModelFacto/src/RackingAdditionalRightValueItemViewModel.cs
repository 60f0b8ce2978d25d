using System;
using System.Globalization;

using Lanvemex.Components.Data.PatternData.State;
using static Lanvemex.Components.Infrastructure.ApplicationSettings;

namespace Lanvemex.Components.ViewModelFactory
{
    /// <summary>
    /// <ir>Wird zur Anzeige des ControlDataRackingAdditionalRightValue benötigt.</ir>
    /// </summary>
    public class RackingAdditionalRightValueItemViewModel : ControlDataRepositoryItem<IControlDataRackingAdditionalRightValueRw>, IRackingAdditionalRightValueItemViewModel
    {
        /// <summary>
        /// Konstruktor.
        /// </summary>
        /// <param name="controlData">ControlData, das von diesem Item verwendet werden soll.</param>
        public RackingAdditionalRightValueItemViewModel(IControlDataRackingAdditionalRightValueRw controlData)
            : base(controlData)
        {
            // The value text is built at construction as well as in the Value setter.
            SetDisplayName();
            SetIndicator();
            SetDisplayTextWithValue();
        }

        /// <see cref="ControlDataRackingAdditionalRightValue.Value"/>
        public sbyte Value
        {
            get { return ControlData.Value; }
            set
            {
                // Value text, indicator text and indicator colour are all refreshed on change.
                if (ControlData.Value != value)
                {
                    ControlData.Value = value;
                    SetDisplayName();
                    SetIndicator();
                    SetDisplayTextWithValue();
                    OnAutoPropertyChanged();
                }
            }
        }

        /// <summary>
        /// Baut den Anzeigenamen zusammen, der als Abbild des im Pattern hinterlegten Wertes erscheint.
        /// </summary>
        protected sealed override void SetDisplayName()
        {
            // Direction prefix plus magnitude: -3 gives "L3", 5 gives "R5", 0 gives "0", digits
            // culture-independent.
            IndicatorText = string.Format(
                "{0}{1}",
                Value < 0 ? "L" : Value > 0 ? "R" : string.Empty,
                Math.Abs(Value).ToString(CultureInfo.InvariantCulture));
        }

        /// <summary>
        /// Baut den Indicator (Farbe und Wert) zusammen, der als Abbild des im Pattern hinterlegten Wertes erscheint.
        /// </summary>
        protected sealed override void SetIndicator()
        {
            // Looked up by the signed offset, so the table must hold every value this item can
            // carry.
            IndicatorColor = DefaultColors.Racking[Value];
        }

        /// <summary>
        /// Konstruiert den anzuzeigenden String je nachdem ob der Wert positiv, negativ oder null ist.
        /// </summary>
        private void SetDisplayTextWithValue()
        {
            // Example: -1 gives the translated racking label followed by " L1".
            DisplayTextWithValue = string.Format(
                "{0} {1}{2}",
                Translation["ViewModelFactory_ControlDataRacking_RepositoryItemDisplayTextRacking"],
                Value < 0 ? "L" : Value > 0 ? "R" : string.Empty,
                Math.Abs(Value));
        }
    }
}

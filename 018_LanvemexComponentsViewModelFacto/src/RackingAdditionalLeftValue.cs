using System;
using System.Collections.Generic;
using System.Globalization;

using Lanvemex.Components.Data.PatternData.State;
using static Lanvemex.Components.Infrastructure.ApplicationSettings;

namespace Lanvemex.Components.ViewModelFactory
{
    /// <summary>
    /// <ir>Wird zur Anzeige des ControlDataRackingAdditionalLeftValue benötigt.</ir>
    /// </summary>
    public class RackingAdditionalLeftValueItemViewModel : ControlDataRepositoryItem<IControlDataRackingAdditionalLeftValueRw>, IRackingAdditionalLeftValueItemViewModel
    {
        /// <summary>
        /// Konstruktor.
        /// </summary>
        /// <param name="controlData">ControlData, das von diesem Item verwendet werden soll.</param>
        public RackingAdditionalLeftValueItemViewModel(IControlDataRackingAdditionalLeftValueRw controlData)
            : base(controlData)
        {
            // The value text is built at construction as well as in the Value setter.
            SetDisplayName();
            SetIndicator();
            SetDisplayTextWithValue();
        }

        /// <see cref="ControlDataRackingAdditionalLeftValue.Value"/>
        public sbyte Value
        {
            get { return ControlData.Value; }
            set
            {
                // Value text, indicator text and colour are all refreshed on change.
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
            // Looked up by the signed offset, so the table must cover -36 to 36.
            IndicatorColor = DefaultColors.Racking[Value];
        }

        /// <summary>
        /// Konstruiert den anzuzeigenden String je nachdem ob der Wert positiv, negativ oder null ist.
        /// </summary>
        private void SetDisplayTextWithValue()
        {
            // Example: 7 gives the translated racking label followed by " R7".
            DisplayTextWithValue = string.Format(
                "{0} {1}{2}",
                Translation["ViewModelFactory_ControlDataRacking_RepositoryItemDisplayTextRacking"],
                Value < 0 ? "L" : Value > 0 ? "R" : string.Empty,
                Math.Abs(Value));
        }
    }

    /// <summary>
    /// <ir>Wird zur Anzeige des ControlDataRackingAdditionalLeftValue benötigt.</ir>
    /// </summary>
    public class RackingAdditionalLeftValueViewModel : ControlDataRepository<IRackingAdditionalLeftValueItemViewModel, IControlDataRackingAdditionalLeftValueRw>, IRackingAdditionalLeftValueViewModel
    {
        /// <summary>
        /// Erstellt ein neues RackingAdditionalLeftValueItemViewModel.
        /// </summary>
        /// <param name="cdItem">Zu verwendendes IControlDataRackingAdditionalLeftValue.</param>
        /// <returns>Eine Instanz von RackingAdditionalLeftValueItemViewModel.</returns>
        public override IRackingAdditionalLeftValueItemViewModel CreateNewItem(IControlDataRackingAdditionalLeftValueRw cdItem)
        {
            return new RackingAdditionalLeftValueItemViewModel(cdItem);
        }

        /// <see cref="IControlDataRepository.GetEditAbleItems"/>
        public override IEnumerable<IRackingAdditionalLeftValueItemViewModel> GetEditAbleItems()
        {
            // Offers offsets from -36 to 36, 73 items; the same range as the other racking
            // repositories.
            for (sbyte i = -36; i <= 36; i++)
            {
                var instance = Lanvemex.DependencyInjectionFactory.GetInstance<IControlDataRackingAdditionalLeftValueRw>();
                instance.Value = i;

                yield return CreateNewItem(instance);
            }
        }

        /// <see cref="RepositoryBase{T, TU}.SetBaseInformation"/>
        protected override void SetBaseInformation()
        {
            // Shares the racking colour group with the other extra racking offsets.
            DisplayName = Translation["RackingAdditionalLeftValue"].ToString();
            BackgroundColor = DefaultColors.ColorGroupRacking;
            IconResource = "RackingAdditionalLeftValueCdSubContextRowBar16";
        }
    }
}

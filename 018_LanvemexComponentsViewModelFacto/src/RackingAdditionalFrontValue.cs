using System;
using System.Collections.Generic;
using System.Globalization;

using Lanvemex.Components.Data.PatternData.State;
using static Lanvemex.Components.Infrastructure.ApplicationSettings;
using Lanvemex.Translation;

namespace Lanvemex.Components.ViewModelFactory
{
    /// <summary>
    /// <ir>Wird zur Anzeige des ControlDataRackingAdditionalFrontValue benötigt.</ir>
    /// </summary>
    public class RackingAdditionalFrontValueItemViewModel : ControlDataRepositoryItem<IControlDataRackingAdditionalFrontValueRw>, IRackingAdditionalFrontValueItemViewModel
    {
        /// <summary>
        /// Konstruktor.
        /// </summary>
        /// <param name="controlData">ControlData, das von diesem Item verwendet werden soll.</param>
        public RackingAdditionalFrontValueItemViewModel(IControlDataRackingAdditionalFrontValueRw controlData)
            : base(controlData)
        {
            // The value text is built at construction as well as in the Value setter.
            SetDisplayName();
            SetIndicator();
            SetDisplayTextWithValue();
        }

        /// <see cref="ControlDataRackingAdditionalFrontValue.Value"/>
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
            // Direction prefix plus magnitude: -3 gives "L3", 5 gives "R5", 0 gives "0". Invariant
            // culture keeps the digits culture-independent.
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
            // The colour is looked up by the signed offset, so the table must hold every key from
            // -36 to 36.
            IndicatorColor = DefaultColors.Racking[Value];
        }

        /// <summary>
        /// Konstruiert den anzuzeigenden String je nachdem ob der Wert positiv, negativ oder null ist.
        /// </summary>
        private void SetDisplayTextWithValue()
        {
            // Example: -12 gives the translated racking label followed by " L12".
            DisplayTextWithValue = string.Format(
                "{0} {1}{2}",
                Translation["ViewModelFactory_ControlDataRacking_RepositoryItemDisplayTextRacking"],
                Value < 0 ? "L" : Value > 0 ? "R" : string.Empty,
                Math.Abs(Value));
        }
    }

    /// <summary>
    /// <ir>Wird zur Anzeige des ControlDataRackingAdditionalFrontValue benötigt.</ir>
    /// </summary>
    public class RackingAdditionalFrontValueViewModel : ControlDataRepository<IRackingAdditionalFrontValueItemViewModel, IControlDataRackingAdditionalFrontValueRw>, IRackingAdditionalFrontValueViewModel
    {
        /// <summary>
        /// Erstellt ein neues RackingAdditionalFrontValueItemViewModel.
        /// </summary>
        /// <param name="cdItem">Zu verwendendes IControlDataRackingAdditionalFrontValue.</param>
        /// <returns>Eine Instanz von RackingAdditionalFrontValueItemViewModel.</returns>
        public override IRackingAdditionalFrontValueItemViewModel CreateNewItem(IControlDataRackingAdditionalFrontValueRw cdItem)
        {
            return new RackingAdditionalFrontValueItemViewModel(cdItem);
        }

        /// <see cref="IControlDataRepository.GetEditAbleItems"/>
        public override IEnumerable<IRackingAdditionalFrontValueItemViewModel> GetEditAbleItems()
        {
            // Offers offsets from -36 to 36, 73 items in all; the bound stays well inside sbyte,
            // so the loop ends.
            for (sbyte i = -36; i <= 36; i++)
            {
                // Fresh instance per offset; the iterator creates them again on every enumeration.
                var instance = Lanvemex.DependencyInjectionFactory.GetInstance<IControlDataRackingAdditionalFrontValueRw>();
                instance.Value = i;

                yield return CreateNewItem(instance);
            }
        }

        /// <see cref="RepositoryBase{T, TU}.SetBaseInformation"/>
        protected override void SetBaseInformation()
        {
            // Uses TranslationManager directly, unlike the other repositories, which use the
            // inherited Translation.
            DisplayName = TranslationManager.Translation["RackingAdditionalFrontValue"].ToString();
            BackgroundColor = DefaultColors.ColorGroupRacking;
            IconResource = "RackingAdditionalFrontValueCdSubContextRowBar16";
        }
    }
}

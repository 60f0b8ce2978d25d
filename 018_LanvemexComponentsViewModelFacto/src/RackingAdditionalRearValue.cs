using System;
using System.Collections.Generic;
using System.Globalization;

using Lanvemex.Components.Data.PatternData.State;
using static Lanvemex.Components.Infrastructure.ApplicationSettings;

namespace Lanvemex.Components.ViewModelFactory
{
    /// <summary>
    /// <ir>Wird zur Anzeige des ControlDataRackingAdditionalRearValue benötigt.</ir>
    /// </summary>
    public class RackingAdditionalRearValueItemViewModel : ControlDataRepositoryItem<IControlDataRackingAdditionalRearValueRw>, IRackingAdditionalRearValueItemViewModel
    {
        /// <summary>
        /// Konstruktor.
        /// </summary>
        /// <param name="controlData">ControlData, das von diesem Item verwendet werden soll.</param>
        public RackingAdditionalRearValueItemViewModel(IControlDataRackingAdditionalRearValueRw controlData)
            : base(controlData)
        {
            // The value text is built at construction as well as in the Value setter.
            SetDisplayName();
            SetIndicator();
            SetDisplayTextWithValue();
        }

        /// <see cref="ControlDataRackingAdditionalRearValue.Value"/>
        public sbyte Value
        {
            get { return ControlData.Value; }
            set
            {
                // Value text, indicator text and colour are refreshed on change.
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
            // Example: 0 gives the translated racking label followed by " 0", with no direction
            // letter.
            DisplayTextWithValue = string.Format(
                "{0} {1}{2}",
                Translation["ViewModelFactory_ControlDataRacking_RepositoryItemDisplayTextRacking"],
                Value < 0 ? "L" : Value > 0 ? "R" : string.Empty,
                Math.Abs(Value));
        }
    }

    /// <summary>
    /// <ir>Wird zur Anzeige des ControlDataRackingAdditionalRearValue benötigt.</ir>
    /// </summary>
    public class RackingAdditionalRearValueViewModel : ControlDataRepository<IRackingAdditionalRearValueItemViewModel, IControlDataRackingAdditionalRearValueRw>, IRackingAdditionalRearValueViewModel
    {
        /// <summary>
        /// Erstellt ein neues RackingAdditionalRearValueItemViewModel.
        /// </summary>
        /// <param name="cdItem">Zu verwendendes IControlDataRackingAdditionalRearValue.</param>
        /// <returns>Eine Instanz von RackingAdditionalRearValueItemViewModel.</returns>
        public override IRackingAdditionalRearValueItemViewModel CreateNewItem(IControlDataRackingAdditionalRearValueRw cdItem)
        {
            return new RackingAdditionalRearValueItemViewModel(cdItem);
        }

        /// <see cref="IControlDataRepository.GetEditAbleItems"/>
        public override IEnumerable<IRackingAdditionalRearValueItemViewModel> GetEditAbleItems()
        {
            // Offers offsets from -36 to 36, 73 items, created again on each enumeration.
            for (sbyte i = -36; i <= 36; i++)
            {
                var instance = Lanvemex.DependencyInjectionFactory.GetInstance<IControlDataRackingAdditionalRearValueRw>();
                instance.Value = i;

                yield return CreateNewItem(instance);
            }
        }

        /// <see cref="RepositoryBase{T, TU}.SetBaseInformation"/>
        protected override void SetBaseInformation()
        {
            // Shares the racking colour group with the other extra racking offsets.
            DisplayName = Translation["RackingAdditionalRearValue"].ToString();
            BackgroundColor = DefaultColors.ColorGroupRacking;
            IconResource = "RackingAdditionalRearValueCdSubContextRowBar16";
        }
    }
}

/*
 * Presents presser-foot control data for editing. The item view model maps each PresserFoot
 * instruction to a translation key for its display text and to an indicator letter and colour. The
 * repository view model yields one item per enum member for the edit list, each around a fresh
 * control-data instance from the dependency-injection factory. Text and indicator are computed
 * once in the constructor. The PresserFootInstruction setter writes through to the control data
 * and raises a change notification, but leaves text and indicator as they were at construction.
 */
using System.Collections.Generic;
using System.Windows.Media;

using Lanvemex.Components.Data.PatternData.State;
using static Lanvemex.Components.Infrastructure.ApplicationSettings;

namespace Lanvemex.Components.ViewModelFactory
{
    /// <summary>
    /// <ir>Wird zur Anzeige des ControlDataPresserFoot benötigt.</ir>
    /// </summary>
    public class PresserFootItemViewModel : ControlDataRepositoryItem<IControlDataPresserFootRw>, IPresserFootItemViewModel
    {
        /// <summary>
        /// Konstruktor.
        /// </summary>
        /// <param name="controlData">ControlData, das von diesem Item verwendet werden soll.</param>
        public PresserFootItemViewModel(IControlDataPresserFootRw controlData)
            : base(controlData)
        {
            // Display text and indicator are computed here from the wrapped control data; they are
            // not recomputed when PresserFootInstruction changes later.
            SetDisplayName();
            SetIndicator();
        }

        /// <see cref="ControlDataPresserFoot.PresserFootInstruction"/>
        public IControlDataEnums.PresserFoot PresserFootInstruction
        {
            get { return ControlData.PresserFootInstruction; }
            set
            {
                // Equal values return without writing or notifying, so setting the same
                // instruction again raises no change event.
                if (ControlData.PresserFootInstruction != value)
                {
                    ControlData.PresserFootInstruction = value;
                    OnAutoPropertyChanged();
                }
            }
        }

        /// <summary>
        /// Baut den Anzeigenamen zusammen.
        /// </summary>
        protected sealed override void SetDisplayName()
        {
            var displayText = string.Empty;
            // Each of the four instructions maps to its own translation key; any other value
            // leaves the key empty before the lookup.
            switch (ControlData.PresserFootInstruction)
            {
                case IControlDataEnums.PresserFoot.Off:
                    displayText = "SymbolView_MenuItem_CdPresserFootOff";
                    break;

                case IControlDataEnums.PresserFoot.On:
                    displayText = "SymbolView_MenuItem_CdPresserFootOn";
                    break;

                case IControlDataEnums.PresserFoot.OnWhenKnittingRow:
                    displayText = "SymbolView_MenuItem_CdPresserFootOnWithKnitting";
                    break;

                case IControlDataEnums.PresserFoot.OnWhenTransferRow:
                    displayText = "SymbolView_MenuItem_CdPresserFootOnWithTransfer";
                    break;
            }

            DisplayText = Translation[displayText].ToString();
        }

        /// <summary>
        /// Baut den Indicator (Farbe und Wert) zusammen, der als Abbild des im Pattern hinterlegten Wertes erscheint.
        /// </summary>
        protected sealed override void SetIndicator()
        {
            // Maps the instruction to a letter and a colour, e.g. OnWhenKnittingRow gives "S" on
            // RGB 153,153,255. A value outside the four named members, such as an integer cast to
            // the enum, falls to the default of "-" on white.
            Color goodIndicatorColor;
            switch (ControlData.PresserFootInstruction)
            {
                case IControlDataEnums.PresserFoot.Off:
                    goodIndicatorColor = Color.FromRgb(250, 150, 150);
                    IndicatorText = "0";
                    break;

                case IControlDataEnums.PresserFoot.On:
                    goodIndicatorColor = Color.FromRgb(150, 250, 150);
                    IndicatorText = "1";
                    break;

                case IControlDataEnums.PresserFoot.OnWhenKnittingRow:
                    goodIndicatorColor = Color.FromRgb(153, 153, 255);
                    IndicatorText = "S";
                    break;

                case IControlDataEnums.PresserFoot.OnWhenTransferRow:
                    goodIndicatorColor = Color.FromRgb(0, 238, 255);
                    IndicatorText = "U";
                    break;

                default:
                    goodIndicatorColor = Colors.White;
                    IndicatorText = "-";
                    break;
            }

            IndicatorColor = goodIndicatorColor;
        }
    }

    /// <summary>
    /// <ir>Wird zur Anzeige des ControlDataPresserFoot benötigt.</ir>
    /// </summary>
    public class PresserFootViewModel : ControlDataRepository<IPresserFootItemViewModel, IControlDataPresserFootRw>, IPresserFootViewModel
    {
        /// <summary>
        /// Erstellt ein neues PresserFootItemViewModel.
        /// </summary>
        /// <param name="cdItem">Zu verwendendes IControlDataPresserFoot.</param>
        /// <returns>Eine Instanz von PresserFootItemViewModel.</returns>
        public override IPresserFootItemViewModel CreateNewItem(IControlDataPresserFootRw cdItem)
        {
            return new PresserFootItemViewModel(cdItem);
        }

        /// <see cref="IControlDataRepository.GetEditAbleItems"/>
        public override IEnumerable<IPresserFootItemViewModel> GetEditAbleItems()
        {
            // Yields one item per PresserFoot member, lazily and with fresh instances on every
            // enumeration. A member added to the enum shows up here but gets the default indicator
            // and an empty display key until the switches above gain a case for it.
            foreach (IControlDataEnums.PresserFoot value in System.Enum.GetValues(typeof(IControlDataEnums.PresserFoot)))
            {
                var instance = Lanvemex.DependencyInjectionFactory.GetInstance<IControlDataPresserFootRw>();
                // Set before CreateNewItem because the item's constructor reads the instruction to
                // build its text and indicator.
                instance.PresserFootInstruction = value;

                yield return CreateNewItem(instance);
            }
        }

        /// <see cref="RepositoryBase{T, TU}.SetBaseInformation"/>
        protected override void SetBaseInformation()
        {
            DisplayName = Translation["Presser_ControlDataFindReplaceDialog"].ToString();
            BackgroundColor = DefaultColors.ColorGroupHoldDown;
            IconResource = "PresserCdSubContextRowBar16";
        }
    }
}

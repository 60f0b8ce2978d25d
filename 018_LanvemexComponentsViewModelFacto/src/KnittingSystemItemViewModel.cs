/*
 * Wraps one knitting-system control data record as a repository item. The record holds a single
 * KnittingSystem enum value, which drives both the item's translated label and its indicator. The
 * constructor computes the label and the indicator once. The KnittingSystemInstruction property
 * writes through to the record and raises a change notification when the value actually changes.
 */
using Lanvemex.Components.Data.PatternData;
using Lanvemex.Components.Data.PatternData.State;
using static Lanvemex.Components.Infrastructure.ApplicationSettings;
using System.Resources;

namespace Lanvemex.Components.ViewModelFactory
{
    public class KnittingSystemItemViewModel : ControlDataRepositoryItem<IControlDataKnittingSystemRw>, IKnittingSystemItemViewModel, IControlDataKnittingSystemRw
    {
        #region Constructor

        /// <summary>
        /// Both initializers run after the base constructor has stored controlData, because each of
        /// them switches on ControlData.KnittingSystemInstruction.
        /// </summary>
        public KnittingSystemItemViewModel(IControlDataKnittingSystemRw controlData)
            : base(controlData)
        {
            SetDisplayName();
            SetIndicator();
        }
        #endregion
        #region Initializer (Methods)

        /// <summary>
        /// The label is built in two parts: a translation key chosen by the enum value, and an
        /// optional suffix that is appended after translation.
        /// </summary>
        protected sealed override void SetDisplayName()
        {
            string displayNameKey = string.Empty;
            string additionalName = string.Empty;
            // S1 to S6 share one key and differ only in the suffix, S0 has its own key and no
            // suffix, and each of the two YCA values has its own key. None, and any value that is
            // not listed, leaves both the key and the suffix as the empty strings they started
            // with.
            switch (ControlData.KnittingSystemInstruction)
            {
                case IControlDataEnums.KnittingSystem.S1:
                    displayNameKey = "SymbolView_MenuItem_CdKnittingSystemKnittingSystem";
                    additionalName = " 1";
                    break;
                case IControlDataEnums.KnittingSystem.S2:
                    displayNameKey = "SymbolView_MenuItem_CdKnittingSystemKnittingSystem";
                    additionalName = " 2";
                    break;
                case IControlDataEnums.KnittingSystem.S3:
                    displayNameKey = "SymbolView_MenuItem_CdKnittingSystemKnittingSystem";
                    additionalName = " 3";
                    break;
                case IControlDataEnums.KnittingSystem.S4:
                    displayNameKey = "SymbolView_MenuItem_CdKnittingSystemKnittingSystem";
                    additionalName = " 4";
                    break;
                case IControlDataEnums.KnittingSystem.S5:
                    displayNameKey = "SymbolView_MenuItem_CdKnittingSystemKnittingSystem";
                    additionalName = " 5";
                    break;
                case IControlDataEnums.KnittingSystem.S6:
                    displayNameKey = "SymbolView_MenuItem_CdKnittingSystemKnittingSystem";
                    additionalName = " 6";
                    break;
                // S0 clears the suffix explicitly, so it never receives a number even though it
                // shares the switch with the numbered systems.
                case IControlDataEnums.KnittingSystem.S0:
                    displayNameKey = "SymbolView_MenuItem_CdKnittingSystemEmptyStroke";
                    additionalName = string.Empty;
                    break;

                case IControlDataEnums.KnittingSystem.YCAWithoutOverrunPath:
                    displayNameKey = "SymbolView_MenuItem_CdKnittingSystemYCAWithoutOverrunPath";
                    break;

                case IControlDataEnums.KnittingSystem.YCAWithOverrunPath:
                    displayNameKey = "SymbolView_MenuItem_CdKnittingSystemYCAWithOverrunPath";
                    break;

                case IControlDataEnums.KnittingSystem.None:
                    break;

            }
            // The suffix is added after translation, so the number is never localized; for S3, for
            // example, the result is the translated knitting-system text followed by " 3".
            DisplayText = Translation[displayNameKey].ToString(); ;
            // The suffix is skipped when it is empty, which is the case for S0, both YCA values
            // and None.
            if (!string.IsNullOrEmpty(additionalName))
            {
                DisplayText += additionalName;
            }
        }
        #endregion

        #region Properties

        #region IControlDataKnittingSystemRw Specific Implementation

        public IControlDataEnums.KnittingSystem KnittingSystemInstruction
        {
            get { return ControlData.KnittingSystemInstruction; }
            set
            {
                // Only a real change writes to the record and raises the notification. DisplayText
                // and the indicator keep what the constructor computed from the original value.
                if (ControlData.KnittingSystemInstruction != value)
                {
                    ControlData.KnittingSystemInstruction = value;
                    OnAutoPropertyChanged();
                }
            }
        }
        #endregion

        #endregion

        #region Initializer (Methods)

        protected sealed override void SetIndicator()
        {
            // The color is looked up for every value, including None, in the shared
            // knitting-system color table, which is indexed by the enum value; the text is then
            // chosen separately by the switch.
            DefaultColors.KnittingSystemColors colorStruct = DefaultColors.KnittingSystem;
            IndicatorColor = colorStruct[ControlData.KnittingSystemInstruction];

            switch (ControlData.KnittingSystemInstruction)
            {
                case Data.PatternData.State.IControlDataEnums.KnittingSystem.S0:
                    IndicatorText = "S0";
                    break;

                case Data.PatternData.State.IControlDataEnums.KnittingSystem.S1:
                    IndicatorText = "S1";
                    break;

                case Data.PatternData.State.IControlDataEnums.KnittingSystem.S2:
                    IndicatorText = "S2";
                    break;

                case Data.PatternData.State.IControlDataEnums.KnittingSystem.S3:
                    IndicatorText = "S3";
                    break;

                case Data.PatternData.State.IControlDataEnums.KnittingSystem.S4:
                    IndicatorText = "S4";
                    break;

                case Data.PatternData.State.IControlDataEnums.KnittingSystem.S5:
                    IndicatorText = "S5";
                    break;

                case Data.PatternData.State.IControlDataEnums.KnittingSystem.S6:
                    IndicatorText = "S6";
                    break;

                // "-Y-" marks the YCA value with an overrun path and a bare "Y" marks the value
                // without one, so the two can be told apart in the indicator.
                case Data.PatternData.State.IControlDataEnums.KnittingSystem.YCAWithOverrunPath:
                    IndicatorText = "-Y-";
                    break;

                case Data.PatternData.State.IControlDataEnums.KnittingSystem.YCAWithoutOverrunPath:
                    IndicatorText = "Y";
                    break;

                // None, and any unlisted value, shows "-".
                default:
                    IndicatorText = "-";
                    break;
            }

        }
        #endregion
    }
}

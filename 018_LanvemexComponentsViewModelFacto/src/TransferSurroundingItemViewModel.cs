/*
 * Wraps one transfer-surrounding control data entry for display and editing. The constructor
 * computes the label, the indicator and the labelled value from the current instruction and value.
 * Setting Value writes through to the control data and recomputes the labelled value and indicator
 * before raising change notification. For Off, the indicator shows a fixed "0" and an off color.
 * For the two directions it shows an icon and a color picked by value from the
 * transfer-surrounding palette.
 */
namespace Lanvemex.Components.ViewModelFactory
{
    using Lanvemex.Components.Data.PatternData.State;
    using Lanvemex.Components.Infrastructure;

    public class TransferSurroundingItemViewModel : ControlDataRepositoryItem<IControlDataTransferSurroundingRw>,
                                                    ITransferSurroundingItemViewModel
    {
        public TransferSurroundingItemViewModel(IControlDataTransferSurroundingRw controlData)
            : base(controlData)
        {
            // The three setters run once at construction, so the item shows its text and indicator
            // before any edit.
            this.SetDisplayName();
            this.SetIndicator();
            this.SetDisplayTextWithValue();
        }

        /// <summary>
        ///   Gets or sets the TransferSurrounding instruction.
        /// </summary>
        public IControlDataEnums.TransferSurrounding TransferSurroundingInstruction
        {
            get
            {
                return this.ControlData.TransferSurroundingInstruction;
            }

            set
            {
                if (this.ControlData.TransferSurroundingInstruction != value)
                {
                    this.ControlData.TransferSurroundingInstruction = value;
                    this.OnAutoPropertyChanged();
                }
            }
        }

        public byte Value
        {
            get
            {
                return this.ControlData.Value;
            }

            set
            {
                if (this.ControlData.Value != value)
                {
                    this.ControlData.Value = value;
                    // Text and indicator are recomputed before notification, so listeners read the
                    // new label and color. The display name does not depend on Value and is left
                    // unchanged.
                    this.SetDisplayTextWithValue();
                    this.SetIndicator();
                    this.OnAutoPropertyChanged();
                }
            }
        }

        public System.Collections.Generic.IEnumerable<byte> PossibleValues
        {
            get
            {
                // Yields 1 through 9 as bytes, built lazily on each enumeration.
                return System.Linq.Enumerable.Select(System.Linq.Enumerable.Range(1, 9), d => (byte)d);
            }
        }

        protected sealed override void SetDisplayName()
        {
            var textId = string.Empty;

            // Off, ToFront and ToRear each map to a translation key. ToFront and ToRear reuse the
            // keys that the labelled value uses.
            switch (this.TransferSurroundingInstruction)
            {
                case IControlDataEnums.TransferSurrounding.Off:
                    textId = "SymbolView_MenuItem_CdTransferSurroundingOff";
                    break;

                case IControlDataEnums.TransferSurrounding.ToFront:
                    textId = "TransferSurroundToFront_CDTransferSurround";
                    break;

                case IControlDataEnums.TransferSurrounding.ToRear:
                    textId = "TransferSurroundToRear_CDTransferSurround";
                    break;
            }

            this.DisplayText = this.Translation[textId].ToString();
        }

        protected sealed override void SetIndicator()
        {
            switch (this.TransferSurroundingInstruction)
            {
                case IControlDataEnums.TransferSurrounding.Off:
                    // Off shows the text "0" rather than an icon, with a color that does not
                    // depend on Value.
                    this.IndicatorText = "0";
                    this.IndicatorColor = ApplicationSettings.DefaultColors.TransferSurrounding.ColorTransferSurroundingOff;
                    break;

                case IControlDataEnums.TransferSurrounding.ToFront:
                    this.IndicatorIconResource = "TransferSurroundToFrontCd16";
                    // The palette index is Value + 1. With PossibleValues 1 to 9, ToFront uses
                    // entries 2 to 10; for example, Value 3 gives entry 4.
                    this.IndicatorColor =
                        ApplicationSettings.DefaultColors.TransferSurrounding[(byte)(this.ControlData.Value + 1)];
                    break;

                case IControlDataEnums.TransferSurrounding.ToRear:
                    this.IndicatorIconResource = "TransferSurroundToRearCd16";
                    // The offset here is 11, so for values 1 to 9 ToRear takes entries 12 to 20
                    // and never shares an entry with ToFront. For example, Value 3 gives entry 14.
                    this.IndicatorColor =
                        ApplicationSettings.DefaultColors.TransferSurrounding[(byte)(this.ControlData.Value + 11)];
                    break;
            }
        }

        private void SetDisplayTextWithValue()
        {
            var textId = string.Empty;

            switch (this.TransferSurroundingInstruction)
            {
                case IControlDataEnums.TransferSurrounding.ToFront:
                    textId = "TransferSurroundToFront_CDTransferSurround";
                    break;

                case IControlDataEnums.TransferSurrounding.ToRear:
                    textId = "TransferSurroundToRear_CDTransferSurround";
                    break;
            }

            // Off has no key here, so the labelled value stays empty. Otherwise the translated
            // label and the value are joined by one space; for example, ToRear with Value 5 gives
            // the ToRear text followed by " 5".
            this.DisplayTextWithValue = !string.IsNullOrEmpty(textId)
                                            ? string.Format("{0} {1}", this.Translation[textId], this.Value)
                                            : textId;
        }
    }
}

/*
 * Presents one carriage direction control data object as a repository item with a translated
 * label, a short indicator symbol and an indicator color, all derived from its current
 * instruction. The instruction itself lives only in the wrapped control data, which the property
 * reads and writes directly. Changing it through the property rebuilds the label and indicator
 * from the new value, so the derived texts follow the stored instruction. The two switch
 * statements list the same instruction values; a value with no case of its own gets the "-"
 * indicator and leaves the label as it was.
 */
namespace Lanvemex.Components.ViewModelFactory
{
    using Lanvemex.Components.Data.PatternData.State;
    using Lanvemex.Components.Infrastructure;

    /// <summary>
    /// Contains the CarriageDirectionItemViewModel class
    /// </summary>
    public class CarriageDirectionItemViewModel : ControlDataRepositoryItem<IControlDataCarriageDirectionRw>, ICarriageDirectionItemViewModel
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="CarriageDirectionItemViewModel" /> class
        /// </summary>
        /// <param name="controlData">Settable carriage direction control data</param>
        public CarriageDirectionItemViewModel(IControlDataCarriageDirectionRw controlData)
            : base(controlData)
        {
            // Display text and indicator are first computed here from the instruction present at
            // construction.
            this.SetDisplayName();
            this.SetIndicator();
        }

        /// <summary>
        /// Gets or sets the carriage direction instruction
        /// </summary>
        public IControlDataEnums.CarriageDirection CarriageDirectionInstruction
        {
            // Reads straight from the control data, so a change made to that object elsewhere is
            // returned here, but this getter does not itself rebuild the label or the indicator.
            get
            {
                return this.ControlData.CarriageDirectionInstruction;
            }

            set
            {
                // Writing the value it already holds does nothing: nothing is rebuilt and no
                // change notification is raised.
                if (this.ControlData.CarriageDirectionInstruction != value)
                {
                    this.ControlData.CarriageDirectionInstruction = value;
                    // DisplayText and the indicator are recomputed for the new instruction before
                    // the instruction property is announced.
                    this.SetDisplayName();
                    this.SetIndicator();
                    this.OnAutoPropertyChanged();
                }
            }
        }

        /// <summary>
        /// Sets the display name.
        /// </summary>
        protected sealed override void SetDisplayName()
        {
            // There is no default case, so an instruction value not listed here leaves DisplayText
            // holding whatever it held before.
            switch (this.ControlData.CarriageDirectionInstruction)
            {
                // The two plain directions join a shared carriage direction word and a direction
                // part with a single space; every YCA value instead uses one complete translation
                // of its own.
                case IControlDataEnums.CarriageDirection.LeftToRight:
                    this.DisplayText = this.Translation["SymbolView_MenuItem_CdCarriageDirectionCarriageDirection"] + " " + this.Translation["SymbolView_MenuItem_CdCarriageDirectionTextPartToTheRight"];
                    break;
                case IControlDataEnums.CarriageDirection.RightToLeft:
                    this.DisplayText = this.Translation["SymbolView_MenuItem_CdCarriageDirectionCarriageDirection"] + " " + this.Translation["SymbolView_MenuItem_CdCarriageDirectionTextPartToTheLeft"];
                    break;
                case IControlDataEnums.CarriageDirection.LeftToRightYCA:
                    this.DisplayText = this.Translation["SymbolView_MenuItem_CdYarnCarrierDirectionToRightYCA"].ToString();
                    break;
                case IControlDataEnums.CarriageDirection.RightToLeftYCA:
                    this.DisplayText = this.Translation["SymbolView_MenuItem_CdYarnCarrierDirectionToLeftYCA"].ToString();
                    break;
                case IControlDataEnums.CarriageDirection.OppositeDirectionYCA:
                    this.DisplayText = this.Translation["SymbolView_MenuItem_CdYarnCarrierDirectionUndefinedYCA"].ToString();
                    break;
                case IControlDataEnums.CarriageDirection.VerticalKnittingPosYCA:
                    this.DisplayText = this.Translation["ViewModelFactory_ControlDataRepository_YarnCarrierDirectionVerticalKnittingPosYCA"].ToString();
                    break;
                case IControlDataEnums.CarriageDirection.VerticalUpperPosYCA:
                    this.DisplayText = this.Translation["ViewModelFactory_ControlDataRepository_YarnCarrierDirectionVerticalUpperPosYCA"].ToString();
                    break;
                case IControlDataEnums.CarriageDirection.VerticalLowerPosYCA:
                    this.DisplayText = this.Translation["ViewModelFactory_ControlDataRepository_YarnCarrierDirectionVerticalLowerPosYCA"].ToString();
                    break;
            }
        }

        /// <summary>
        /// Sets the indicator.
        /// </summary>
        protected sealed override void SetIndicator()
        {
            // The color comes from the application's color table keyed by the instruction and is
            // looked up before the switch, so values that fall to the default case still take
            // their color from that table.
            this.IndicatorColor = ApplicationSettings.DefaultColors.CarriageDirection[this.ControlData.CarriageDirectionInstruction];
            switch (this.ControlData.CarriageDirectionInstruction)
            {
                case IControlDataEnums.CarriageDirection.LeftToRight:
                    this.IndicatorText = ">> ";
                    break;
                case IControlDataEnums.CarriageDirection.RightToLeft:
                    this.IndicatorText = "<<";
                    break;
                case IControlDataEnums.CarriageDirection.LeftToRightYCA:
                    this.IndicatorText = "Y>";
                    break;
                case IControlDataEnums.CarriageDirection.RightToLeftYCA:
                    this.IndicatorText = "Y<";
                    break;
                case IControlDataEnums.CarriageDirection.OppositeDirectionYCA:
                    this.IndicatorText = "Y<>";
                    break;
                case IControlDataEnums.CarriageDirection.VerticalKnittingPosYCA:
                    this.IndicatorText = "Y-";
                    break;
                case IControlDataEnums.CarriageDirection.VerticalUpperPosYCA:
                    this.IndicatorText = "Y^";
                    break;
                case IControlDataEnums.CarriageDirection.VerticalLowerPosYCA:
                    this.IndicatorText = "Yv";
                    break;
                // Any instruction value without a case of its own shows "-" as its indicator text.
                default:
                    this.IndicatorText = "-";
                    break;
            }
        }
    }
}

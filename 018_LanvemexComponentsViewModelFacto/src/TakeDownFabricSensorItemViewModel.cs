/*
 * Wraps one take-down fabric sensor control data object for display. It exposes the sensor
 * instruction and derives from it a translated text plus a short indicator text and color. Both
 * are built once by the constructor; the setter stores and announces a change but does not rebuild
 * them.
 */
using Lanvemex.Components.Data.PatternData;
using Lanvemex.Components.Data.PatternData.State;
using System.Windows.Media;

namespace Lanvemex.Components.ViewModelFactory
{
    /// <summary>
    /// <see cref="IControlDataRepositoryItem<IControlDataTakeDownFabricSensorRw>"/> for <see cref="TakeDownFabricSensorViewModel"/>
    /// </summary>
    public class TakeDownFabricSensorItemViewModel : ControlDataRepositoryItem<IControlDataTakeDownFabricSensorRw>, ITakeDownFabricSensorItemViewModel
    {
        public TakeDownFabricSensorItemViewModel(IControlDataTakeDownFabricSensorRw controlData) : base(controlData)
        {
            // Both routines read TakeDownFabricSensorInstruction from the wrapped object. The
            // instruction should therefore already be set on the object passed in, as
            // GetEditAbleItems does.
            SetDisplayName();
            SetIndicator();
        }

        /// <summary>
        /// Gets or sets <see cref="IControlDataTakeDownFabricSensorRw.TakeDownFabricSensorInstruction"/>
        /// </summary>
        public IControlDataEnums.TakeDownFabricSensor TakeDownFabricSensorInstruction
        {
            get
            {
                return ControlData.TakeDownFabricSensorInstruction;
            }
            set
            {
                // Skipping equal values avoids a notification for an assignment that changes
                // nothing.
                if (ControlData.TakeDownFabricSensorInstruction != value)
                {
                    ControlData.TakeDownFabricSensorInstruction = value;
                    OnAutoPropertyChanged();
                }
            }
        }

        protected sealed override void SetDisplayName()
        {
            string translationKey = string.Empty;
            // Off and On each pick their own translation key. Any other value leaves the key empty
            // for the lookup.
            switch (TakeDownFabricSensorInstruction)
            {
                case IControlDataEnums.TakeDownFabricSensor.Off:
                    translationKey = "SymbolView_MenuItem_CdFabricSensorOff";
                    break;
                case IControlDataEnums.TakeDownFabricSensor.On:
                    translationKey = "SymbolView_MenuItem_CdFabricSensorOn";
                    break;
            }
            DisplayText = Translation[translationKey].ToString();
        }

        protected sealed override void SetIndicator()
        {
            // Off shows "WS0" and On shows "WS1", each with its own fixed color. Any other value
            // falls back to "-" on white.
            switch (TakeDownFabricSensorInstruction)
            {
                case IControlDataEnums.TakeDownFabricSensor.Off:
                    IndicatorText = "WS0";
                    IndicatorColor = Color.FromRgb(250, 150, 150);
                    break;
                case IControlDataEnums.TakeDownFabricSensor.On:
                    IndicatorText = "WS1";
                    IndicatorColor = Color.FromRgb(150, 250, 150);
                    break;
                default:
                    IndicatorText = "-";
                    IndicatorColor = Colors.White;
                    break;
            }
        }

    }
}

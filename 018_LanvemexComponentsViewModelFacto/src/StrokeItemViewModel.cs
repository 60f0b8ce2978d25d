/*
 * Wraps one stroke control data object for display. It exposes the stroke instruction and builds
 * from it a translated display text and a single-character indicator with a fixed color. Both are
 * built once in the constructor; the setter writes through and notifies on change but does not
 * rebuild them.
 */
using Lanvemex.Components.Data.PatternData;
using Lanvemex.Components.Data.PatternData.State;
using System.Windows.Media;

namespace Lanvemex.Components.ViewModelFactory
{
    /// <summary>
    /// <see cref="IControlDataRepositoryItem<IControlDataStrokeRw>"/> for <see cref="StrokeViewModel"/>
    /// </summary>
    public class StrokeItemViewModel : ControlDataRepositoryItem<IControlDataStrokeRw>, IStrokeItemViewModel
    {
        public StrokeItemViewModel(IControlDataStrokeRw controlData) : base(controlData)
        {
            SetDisplayName();
            SetIndicator();
        }

        /// <summary>
        /// Gets or sets <see cref="IControlDataStrokeRw.StrokeInstruction"/>
        /// </summary>
        public IControlDataEnums.Stroke StrokeInstruction
        {
            get
            {
                return ControlData.StrokeInstruction;
            }
            set
            {
                // The change check keeps a repeated assignment of the same instruction from
                // raising a notification.
                if (ControlData.StrokeInstruction != value)
                {
                    ControlData.StrokeInstruction = value;
                    OnAutoPropertyChanged();
                }
            }
        }

        protected sealed override void SetDisplayName()
        {
            string translationKey = string.Empty;
            // End and Start each map to a translation key. Any other instruction keeps the key
            // empty for the lookup.
            switch (StrokeInstruction)
            {
                case IControlDataEnums.Stroke.End:
                    translationKey = "StrokeEndControlDataStrokeContext";
                    break;
                case IControlDataEnums.Stroke.Start:
                    translationKey = "StrokeStartControlDataStrokeContext";
                    break;
            }
            DisplayText = Translation[translationKey].ToString();
        }

        protected sealed override void SetIndicator()
        {
            // End and Start get distinct corner-shaped characters and fixed colors. Any other
            // value falls back to "-" on white.
            switch (StrokeInstruction)
            {
                case IControlDataEnums.Stroke.End:
                    IndicatorText = "˥";
                    IndicatorColor = Color.FromRgb(253, 0, 52);
                    break;
                case IControlDataEnums.Stroke.Start:
                    IndicatorText = "˩";
                    IndicatorColor = Color.FromRgb(58, 249, 58);
                    break;
                default:
                    IndicatorText = "-";
                    IndicatorColor = Colors.White;
                    break;
            }
        }
    }
}

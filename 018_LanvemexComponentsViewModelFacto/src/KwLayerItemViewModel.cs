/*
 * Wraps one control data record whose KwLayer enum selects L0, L1 or both layers, and presents it
 * as a repository item. The constructor builds a translated label and an indicator from that
 * value. The KwLayer property writes through to the record and raises a notification only when the
 * value changes.
 */
using Lanvemex.Components.Data.PatternData;
using Lanvemex.Components.Data.PatternData.State;
using System.Windows.Media;

namespace Lanvemex.Components.ViewModelFactory
{
    public class KwLayerItemViewModel : ControlDataRepositoryItem<IControlDataKwLayerRw>, IKwLayerItemViewModel, IControlDataKwLayerRw
    {
        #region Constructor

        /// <summary>
        /// Both initializers run after the base constructor has stored controlData, because each of
        /// them reads KwLayer, which returns ControlData.KwLayer.
        /// </summary>
        public KwLayerItemViewModel(IControlDataKwLayerRw controlData)
            : base(controlData)
        {
            SetDisplayName();
            SetIndicator();
        }
        #endregion

        #region Properties

        #region IControlDataKwLayerRw Specific Implementation

        public IControlDataEnums.KwLayer KwLayer
        {
            get { return ControlData.KwLayer; }
            set
            {
                // Only a real change writes to the record and raises the notification; the label
                // and the indicator keep what the constructor computed.
                if (ControlData.KwLayer != value)
                {
                    ControlData.KwLayer = value;
                    OnAutoPropertyChanged();
                }
            }
        }
        #endregion

        #endregion

        #region Initializer (Methods)

        /// <summary>
        /// Each of the three layer values maps to its own translation key.
        /// </summary>
        protected sealed override void SetDisplayName()
        {
            var dispayTextKey = string.Empty;
            // There is no default branch, so any other value leaves the key as the empty string it
            // started with before the lookup.
            switch (KwLayer)
            {
                case IControlDataEnums.KwLayer.L0:
                    dispayTextKey = "ViewModelFactory_ControlDataKwLayer_RepositoryItemDisplayTextL0";
                    break;
                case IControlDataEnums.KwLayer.L1:
                    dispayTextKey = "ViewModelFactory_ControlDataKwLayer_RepositoryItemDisplayTextL1";
                    break;
                case IControlDataEnums.KwLayer.L0L1:
                    dispayTextKey = "ViewModelFactory_ControlDataKwLayer_RepositoryItemDisplayTextL0L1";
                    break;
            }
            DisplayText = Translation[dispayTextKey].ToString();

        }

        /// <summary>
        /// Each layer gets a short text and a fixed opaque color built with FromRgb; the combined
        /// value L0L1 is shown as "L#".
        /// </summary>
        protected sealed override void SetIndicator()
        {
            // Any value other than the three listed leaves IndicatorText and IndicatorColor unset
            // by this method.
            switch (KwLayer)
            {
                case IControlDataEnums.KwLayer.L0:
                    IndicatorText = "L0";
                    IndicatorColor = System.Windows.Media.Color.FromRgb(192, 192, 192);
                    break;
                case IControlDataEnums.KwLayer.L1:
                    IndicatorText = "L1";
                    IndicatorColor = System.Windows.Media.Color.FromRgb(170, 170, 170);
                    break;
                case IControlDataEnums.KwLayer.L0L1:
                    IndicatorText = "L#";
                    IndicatorColor = System.Windows.Media.Color.FromRgb(230, 230, 230);
                    break;
            }
        }
        #endregion
    }
}

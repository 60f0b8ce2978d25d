/*
 * Wraps one hold-down-front control data record as a repository item for display and editing. The
 * constructor fills the indicator text, the indicator color and the value text from the record's
 * Value. The Value setter writes through to the record, rebuilds the value text and raises a
 * change notification.
 */
using Lanvemex.Components.Data.PatternData;
using Lanvemex.Components.Data.PatternData.State;
using System.Globalization;
using static Lanvemex.Components.Infrastructure.ApplicationSettings;

namespace Lanvemex.Components.ViewModelFactory
{
    public class HoldDownFrontItemViewModel : ControlDataRepositoryItem<IControlDataHoldDownFrontRw>, IHoldDownFrontItemViewModel, IControlDataHoldDownFrontRw
    {
        #region Constructor

        /// <summary>
        /// The three initializers run after the base constructor has stored controlData, because
        /// each of them reads Value through ControlData.
        /// </summary>
        public HoldDownFrontItemViewModel(IControlDataHoldDownFrontRw controlData)
            : base(controlData)
        {
            SetDisplayName();
            SetIndicator();
            SetDisplayTextWithValue();
        }
        #endregion

        #region Initializer (Methods)

        protected sealed override void SetDisplayName()
        {
            // The invariant culture keeps the number text the same on every machine; for example,
            // -3 becomes "-3".
            IndicatorText = Value.ToString(CultureInfo.InvariantCulture);
        }

        protected sealed override void SetIndicator()
        {
            // The color comes from the shared hold-down table, indexed directly by the signed
            // Value.
            IndicatorColor = DefaultColors.HoldDown[Value];
        }
        #endregion
        #region Properties

        #region IControlDataHoldDownFrontRw Specific Implementation

        public sbyte Value
        {
            get { return ControlData.Value; }
            set
            {
                // Assigning an equal value returns early, so nothing is written and no
                // notification is raised.
                if (ControlData.Value != value)
                {
                    ControlData.Value = value;
                    SetDisplayTextWithValue();
                    OnAutoPropertyChanged();
                }
            }
        }
        private void SetDisplayTextWithValue()
        {
            // For Value 2 this produces "PSV 2".
            DisplayTextWithValue = string.Format("PSV {0}", Value);
        }
        #endregion

        #endregion
    }
}

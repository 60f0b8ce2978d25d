/*
 * Wraps one knitting-out control data record, a single IsKnittingOut flag, as a repository item.
 * The constructor derives a translated label and an indicator from the flag. The IsKnittingOut
 * property reads from and writes to the wrapped record.
 */
using Lanvemex.Components.Data.PatternData;
using Lanvemex.Components.Data.PatternData.State;
using System.Windows.Media;

namespace Lanvemex.Components.ViewModelFactory
{
    public class KnittingOutItemViewModel : ControlDataRepositoryItem<IControlDataKnittingOutRw>, IKnittingOutItemViewModel, IControlDataKnittingOutRw
    {
        #region Constructor

        /// <summary>
        /// Both initializers run after the base constructor has stored controlData, because each of
        /// them reads the flag through ControlData.
        /// </summary>
        public KnittingOutItemViewModel(IControlDataKnittingOutRw controlData)
            : base(controlData)
        {
            SetDisplayName();
            SetIndicator();
        }
        #endregion
        #region Initializer (Methods)

        protected sealed override void SetDisplayName()
        {
            // True selects the knitting-out key and false selects the suppress key, so each state
            // gets its own label.
            string key = ControlData.IsKnittingOut ? "SymbolView_MenuItem_CdKnittingOutKnittingOut" : "SymbolView_MenuItem_CdKnittingOutSuppress";
            DisplayText = Translation[key].ToString();
        }
        #endregion

        #region Properties

        #region IControlDataKnittingOutRw Specific Implementation

        public bool IsKnittingOut
        {
            get { return ControlData.IsKnittingOut; }
            set
            {
                // Only a real change writes to the record and raises the notification. DisplayText
                // and the indicator keep the values that were computed in the constructor.
                if (ControlData.IsKnittingOut != value)
                {
                    ControlData.IsKnittingOut = value;
                    OnAutoPropertyChanged();
                }
            }
        }
        #endregion

        #endregion

        #region Initializer (Methods)

        /// <summary>
        /// This override sits below the properties, but the constructor still calls it; where a
        /// member is declared does not affect when it runs.
        /// </summary>
        protected sealed override void SetIndicator()
        {
            // True shows "1" and false shows "0", each with its own fixed, fully opaque color.
            if (ControlData.IsKnittingOut)
            {
                IndicatorText = "1";
                IndicatorColor = System.Windows.Media.Color.FromArgb(255, 152, 243, 151);
            }
            else
            {
                IndicatorText = "0";
                IndicatorColor = System.Windows.Media.Color.FromArgb(255, 244, 151, 151);
            }

        }
        #endregion
    }
}

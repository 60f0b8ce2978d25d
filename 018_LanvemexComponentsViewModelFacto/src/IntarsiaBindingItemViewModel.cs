/*
 * Wraps one intarsia-binding control data record, a single on/off flag, as a repository item. The
 * constructor derives a translated label and an indicator from the flag. The IsIntarsiaBinding
 * property reads from and writes to the wrapped record.
 */
using Lanvemex.Components.Data.PatternData;
using Lanvemex.Components.Data.PatternData.State;
using System.Windows.Media;

namespace Lanvemex.Components.ViewModelFactory
{
    public class IntarsiaBindingItemViewModel : ControlDataRepositoryItem<IControlDataIntarsiaBindingRw>, IIntarsiaBindingItemViewModel, IControlDataIntarsiaBindingRw
    {
        #region Constructor

        /// <summary>
        /// Both initializers run after the base constructor has stored controlData, because each of
        /// them reads the flag through ControlData.
        /// </summary>
        public IntarsiaBindingItemViewModel(IControlDataIntarsiaBindingRw controlData)
            : base(controlData)
        {
            SetDisplayName();
            SetIndicator();
        }
        #endregion

        #region Initializer (Methods)

        protected sealed override void SetDisplayName()
        {
            // Each state gets its own translation key, so the label alone tells the on item from
            // the off item.
            string key = ControlData.IsIntarsiaBinding ? "SymbolView_MenuItem_CdIntarsiaBindingOn" : "SymbolView_MenuItem_CdIntarsiaBindingOff";
            DisplayText = Translation[key].ToString();
        }

        protected sealed override void SetIndicator()
        {
            // True shows "1" and false shows "0", each with its own fixed color; an alpha of 255
            // makes both colors fully opaque.
            if (ControlData.IsIntarsiaBinding)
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
        #region Properties

        #region IControlDataIntarsiaBindingRw Specific Implementation

        public bool IsIntarsiaBinding
        {
            get { return ControlData.IsIntarsiaBinding; }
            set
            {
                // Only a real change writes to the record and raises the notification. DisplayText
                // and the indicator keep the values that were computed in the constructor.
                if (ControlData.IsIntarsiaBinding != value)
                {
                    ControlData.IsIntarsiaBinding = value;
                    OnAutoPropertyChanged();
                }
            }
        }
        #endregion

        #endregion
    }
}

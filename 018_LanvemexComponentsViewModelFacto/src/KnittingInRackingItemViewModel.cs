/*
 * Wraps one knitting-in-racking control data record, a single IsVjaV flag, as a repository item.
 * The constructor sets a label that does not depend on the flag and an indicator that does. The
 * IsVjaV property reads from and writes to the wrapped record.
 */
using Lanvemex.Components.Data.PatternData;
using Lanvemex.Components.Data.PatternData.State;
using System.Windows.Media;

namespace Lanvemex.Components.ViewModelFactory
{
    public class KnittingInRackingItemViewModel : ControlDataRepositoryItem<IControlDataKnittingInRackingRw>, IKnittingInRackingItemViewModel, IControlDataKnittingInRackingRw
    {
        #region Constructor

        /// <summary>
        /// Both initializers run after the base constructor has stored controlData, because
        /// SetIndicator reads the flag through ControlData.
        /// </summary>
        public KnittingInRackingItemViewModel(IControlDataKnittingInRackingRw controlData)
            : base(controlData)
        {
            SetDisplayName();
            SetIndicator();
        }
        #endregion

        #region Initializer (Methods)

        protected sealed override void SetDisplayName()
        {
            // The label uses one fixed key for both states, so only the indicator distinguishes a
            // true item from a false one.
            DisplayText = Translation["SymbolView_ContextMenu_VjaV"].ToString();
        }

        protected sealed override void SetIndicator()
        {
            // True shows "1" and false shows "0", each with its own fixed, fully opaque color.
            if (ControlData.IsVjaV)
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

        #region IControlDataKnittingInRackingRw Specific Implementation

        public bool IsVjaV
        {
            get { return ControlData.IsVjaV; }
            set
            {
                // Only a real change writes to the record and raises the notification; the
                // indicator keeps the state it was given in the constructor.
                if (ControlData.IsVjaV != value)
                {
                    ControlData.IsVjaV = value;
                    OnAutoPropertyChanged();
                }
            }
        }
        #endregion

        #endregion
    }
}

/*
 * Wraps one racking rear type control data object for display. It exposes the racking type for
 * reading and writing, and from that type it builds a translated display text and a one-character
 * indicator with a fixed color. The constructor fills both from the type held at creation. The
 * setter only writes through and raises the change notification, so the display text and indicator
 * keep the values built at construction.
 */
using Lanvemex.Components.Data.PatternData;
using Lanvemex.Components.Data.PatternData.State;
using System.Windows.Media;

namespace Lanvemex.Components.ViewModelFactory
{
    /// <summary>
    /// <see cref="IControlDataRepositoryItem<IControlDataRackingRearTypeRw>"/> for <see cref="RackingRearTypeViewModel"/>
    /// </summary>
    public class RackingRearTypeItemViewModel : ControlDataRepositoryItem<IControlDataRackingRearTypeRw>, IRackingRearTypeItemViewModel
    {
        public RackingRearTypeItemViewModel(IControlDataRackingRearTypeRw controlData)
            : base(controlData)
        {
            // Both routines read RackingType from the wrapped object, so the type should already
            // be set on the object passed in, as GetEditAbleItems does.
            SetDisplayName();
            SetIndicator();
        }

        /// <summary>
        /// Gets or sets <see cref="IControlDataRackingRearTypeRw.RackingType"/>
        /// </summary>
        public IControlDataEnums.RackingType RackingType
        {
            get
            {
                return ControlData.RackingType;
            }
            set
            {
                // Writing only on a real change avoids a notification when the same type is
                // assigned again.
                if (ControlData.RackingType != value)
                {
                    ControlData.RackingType = value;
                    OnAutoPropertyChanged();
                }
            }
        }

        protected sealed override void SetDisplayName()
        {
            string translationKey = string.Empty;
            // Each known type maps to its own translation key. Any other value leaves the key
            // empty before the lookup below.
            switch (RackingType)
            {
                case IControlDataEnums.RackingType.Normal:
                    translationKey = "ViewModelFactory_ControlDataRackingTybe_RepositoryItemDisplayNameNormal";
                    break;
                case IControlDataEnums.RackingType.Transfer:
                    translationKey = "ViewModelFactory_ControlDataRackingTybe_RepositoryItemDisplayNameTransfer";
                    break;
                case IControlDataEnums.RackingType.Half:
                    translationKey = "ViewModelFactory_ControlDataRackingTybe_RepositoryItemDisplayNameHalf";
                    break;
            }
            DisplayText = Translation[translationKey].ToString();
        }

        protected sealed override void SetIndicator()
        {
            // Half shows "#", Normal "N" and Transfer "U", each with its own fixed color. Any
            // other value falls to "-" on white, so an unexpected enum value still gets an
            // indicator.
            switch (RackingType)
            {
                case IControlDataEnums.RackingType.Half:
                    IndicatorText = "#";
                    IndicatorColor = Color.FromRgb(145, 175, 205);
                    break;
                case IControlDataEnums.RackingType.Normal:
                    IndicatorText = "N";
                    IndicatorColor = Color.FromRgb(215, 230, 240);
                    break;
                case IControlDataEnums.RackingType.Transfer:
                    IndicatorText = "U";
                    IndicatorColor = Color.FromRgb(175, 205, 230);
                    break;
                default:
                    IndicatorText = "-";
                    IndicatorColor = Colors.White;
                    break;
            }
        }
    }
}

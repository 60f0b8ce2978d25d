/*
 * Extends ColorElementItem with a multi-system item and a slot number. It exposes that slot's last
 * carriage direction as three flags and a nullable bool. Each of these values is read from the
 * multi-system item on every access rather than cached, so OnMultiSystemItemChanged re-raises all
 * properties when that item changes.
 */
using Lanvemex.Components.Data;
using static Lanvemex.Components.Data.PatternData.State.IControlDataEnums;
using Lanvemex.Components.Data.PatternData.Tables;
using Lanvemex.Components.ViewModelFactory;

namespace Lanvemex.Components.UI.UserControls.ColorSelection
{
    public class MultiSystemColorElementItem : ColorElementItem
    {
        #region Fields

        private readonly IMultiSystemColorItemViewModel multiSystemItem;
        private readonly int slot;

        #endregion Fields

        #region Constructors and destructors

        /// <summary>
        /// Passes false for both base flags; the slot selects which direction entry the
        /// multi-system item reports.
        /// </summary>
        public MultiSystemColorElementItem(IColorItemViewModel item, IMultiSystemColorItemViewModel multiSystemItem, int slot)
            : base(item, false, false)
        {
            this.multiSystemItem = multiSystemItem;
            this.slot = slot;
        }

        #endregion Constructors and destructors

        #region Public Properties

        /// <summary>
        /// True when the slot's last direction is LeftToRight.
        /// </summary>
        public bool IsLastDirectionLeft
        {
            get
            {
                return GetLastDirection() == CarriageDirection.LeftToRight;
            }
        }

        public bool IsLastDirectionRight
        {
            get
            {
                return GetLastDirection() == CarriageDirection.RightToLeft;
            }
        }

        public bool IsLastDirectionUndefined
        {
            get
            {
                return GetLastDirection() == null;
            }
        }

        /// <summary>
        /// Maps RightToLeft to true, LeftToRight to false, and no recorded direction to null.
        /// </summary>
        public bool? LastDirection
        {
            get
            {
                var direction = GetLastDirection();
                if (direction == CarriageDirection.RightToLeft)
                {
                    return true;
                }
                if (direction == CarriageDirection.LeftToRight)
                {
                    return false;
                }
                return null;
            }
        }

        #endregion Public Properties

        #region Public Methods and Operators

        public void OnMultiSystemItemChanged()
        {
            OnAllPropertiesChanged();
        }

        #endregion Public Methods and Operators

        #region Methods

        /// <summary>
        /// Asks the multi-system item for this element's slot; null means no direction is recorded.
        /// </summary>
        private CarriageDirection? GetLastDirection()
        {
            return multiSystemItem.GetLastDirection(slot);
        }

        #endregion Methods
    }
}

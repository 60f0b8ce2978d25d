/*
 * Extends a colour element with the plating slot it sits in, so it can show that slot's YPI. The
 * plating item supplies the slot's YPI key, and that key is looked up in the YPI view model to get
 * the indicator text used by the overlay and the tooltip. OnPlaitingItemChanged lets the owning
 * container force every binding to refresh.
 */
using System.Linq;
using JetBrains.Annotations;
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData.Tables;
using Lanvemex.Components.ViewModelFactory;
using Lanvemex.Translation;

namespace Lanvemex.Components.UI.UserControls.ColorSelection
{
    public class PlatingColorElementItem : ColorElementItem
    {
        [CanBeNull]
        private readonly IPlatingColorItemViewModel platingItem;

        /// <summary>
        /// Zero-based slot index passed to the plating item's GetYpiKey; the container uses 0 to 3.
        /// </summary>
        private readonly int slot;

        [CanBeNull]
        private readonly ITableYpiViewModel ypiViewModel;

        public PlatingColorElementItem([CanBeNull] IColorItemViewModel item, ITableYpiViewModel ypiViewModel, IPlatingColorItemViewModel platingItem, int slot, bool isPossiblePlaceHolder = true) :
            base(item, isPossiblePlaceHolder, false)
        {
            this.ypiViewModel = ypiViewModel;
            this.platingItem = platingItem;
            this.slot = slot;
        }

        public string OverlayText
        {
            get
            {
                return IsYpiSet ? YpiItemView?.IndicatorText : null;
            }
        }

        public override string ToolTip
        {
            get
            {
                var text = base.ToolTip;
                // The translated YPI title and indicator text are appended directly after the base
                // tooltip, and nothing is added when the YPI is unset or not found.
                if (IsYpiSet && YpiItemView != null)
                {
                    text += TranslationManager.Translation["ColorSelectionControl_YPITitle"] + " ";
                    text += YpiItemView.IndicatorText;
                }

                return text;
            }
        }

        /// <summary>
        /// True only when a YPI source and a plating item both exist and the slot's YPI key is not
        /// the empty key.
        /// </summary>
        protected bool IsYpiSet
        {
            get
            {
                if (ypiViewModel == null)
                {
                    return false;
                }

                if (platingItem != null)
                {
                    var ypiKey = platingItem.GetYpiKey(slot);
                    return !ypiKey.Equals(Key16.Empty);
                }

                return false;
            }
        }

        /// <summary>
        /// Null when there is no plating item, no YPI source, or no YPI item with the slot's key.
        /// </summary>
        protected ITableItemYpiViewModel YpiItemView
        {
            get
            {
                if (platingItem != null)
                {
                    var ypiKey = platingItem.GetYpiKey(slot);

                    return ypiViewModel?.Items.FirstOrDefault(itm => itm.Key.Equals(ypiKey));
                }

                return null;
            }
        }

        public void OnPlaitingItemChanged()
        {
            OnAllPropertiesChanged();
        }
    }
}

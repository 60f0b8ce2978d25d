/*
 * Holds per-view display state for a fabric piece: whether each information section is expanded
 * and whether the item is selected. Each property is a bool backed by a private field that starts
 * false. Its setter raises OnAutoPropertyChanged only when the stored value actually changes.
 */
namespace Lanvemex.Components.UI.TelrozoViews.Common.ViewModels
{

    /// <summary>
    /// Nothing here derives values; all state comes from callers or bindings setting these
    /// properties and reading them back.
    /// </summary>
    public class TelrozoFabricPieceViewSettingsViewModel : ViewModelBase
    {
        private bool isKnittingRangeInfoExpanded;

        private bool isShapeMarkSteppingInfoExpanded;

        /// <summary>
        /// Obsolete like its property, yet it still stores and reports state the same way as the
        /// others.
        /// </summary>
        [System.Obsolete]
        private bool isStartupInfoExpanded;

        private bool isContourItemsSteppingInfoExpanded;

        [System.Obsolete]
        private bool isSummaryInfoExpanded;

        private bool isSelected;

        public bool IsContourItemsSteppingInfoExpanded
        {
            get
            {
                return this.isContourItemsSteppingInfoExpanded;
            }

            set
            {
                // Returning early on an equal value means that setting a property to its current
                // state, such as a binding writing the same value back, raises no notification.
                if (this.isContourItemsSteppingInfoExpanded == value)
                {
                    return;
                }

                isContourItemsSteppingInfoExpanded = value;
                // Passing nameof keeps the notified name equal to the property name if the
                // property is renamed.
                this.OnAutoPropertyChanged(nameof(this.IsContourItemsSteppingInfoExpanded));
            }
        }

        public bool IsShapeMarkSteppingInfoExpanded
        {
            get
            {
                return this.isShapeMarkSteppingInfoExpanded;
            }

            set
            {
                // Compares through the getter rather than the field; the getter returns the field
                // unchanged, so the outcome is the same.
                if (this.IsShapeMarkSteppingInfoExpanded == value)
                {
                    return;
                }

                this.isShapeMarkSteppingInfoExpanded = value;
                this.OnAutoPropertyChanged(nameof(this.IsShapeMarkSteppingInfoExpanded));
            }
        }

        /// <summary>
        /// Marked obsolete, but setting it still updates the field and raises a change notification
        /// like the other properties.
        /// </summary>
        [System.Obsolete]
        public bool IsSummaryInfoExpanded
        {
            get
            {
                return this.isSummaryInfoExpanded;
            }

            set
            {
                if (this.isSummaryInfoExpanded == value)
                {
                    return;
                }

                this.isSummaryInfoExpanded = value;
                this.OnAutoPropertyChanged(nameof(this.IsSummaryInfoExpanded));
            }
        }

        [System.Obsolete]
        public bool IsStartupInfoExpanded
        {
            get
            {
                return this.isStartupInfoExpanded;
            }

            set
            {
                if (this.isStartupInfoExpanded == value)
                {
                    return;
                }

                this.isStartupInfoExpanded = value;
                this.OnAutoPropertyChanged(nameof(this.IsStartupInfoExpanded));
            }
        }

        public bool IsKnittingRangeInfoExpanded
        {
            get
            {
                return this.isKnittingRangeInfoExpanded;
            }

            set
            {
                if (this.isKnittingRangeInfoExpanded == value)
                {
                    return;
                }

                this.isKnittingRangeInfoExpanded = value;
                this.OnAutoPropertyChanged(nameof(this.IsKnittingRangeInfoExpanded));
            }
        }

        public bool IsSelected
        {
            get
            {
                return this.isSelected;
            }

            set
            {
                // As above, comparing via the getter matches comparing the field, so selecting an
                // already selected item raises nothing.
                if (this.IsSelected == value)
                {
                    return;
                }

                this.isSelected = value;
                this.OnAutoPropertyChanged(nameof(this.IsSelected));
            }
        }
    }
}

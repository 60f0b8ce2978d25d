using System.Linq.Expressions;
using Lanvemex.Components.Data.PatternData.Tables;
using Lanvemex.Components.Infrastructure;
using Lanvemex.Components.ViewModelFactory;

namespace Lanvemex.Components.UI.UserControls.ColorSelection
{
    /// <summary>
    /// A color in a rail
    /// </summary>
    public class YarnCarrierColorElementItem : ColorElementItem
    {
        private bool isAllowedInvalid;
        private bool? isVisible;
        private IYcItemViewModel ycItem;

        /// <summary>
        /// Initializes a new instance of the <see cref="YarnCarrierColorElementItem" /> class.
        /// </summary>
        /// <param name="item">The item.</param>
        /// <param name="ycItem">The yc item.</param>
        public YarnCarrierColorElementItem(IColorItemViewModel item, IYcItemViewModel ycItem) : base(item, false, false)
        {
            YcItem = ycItem;
            IsAllowedInvalid = false;
        }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is allowed invalid.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance is allowed invalid; otherwise, <c>false</c>.
        /// </value>
        public bool IsAllowedInvalid
        {
            get
            {
                return this.isAllowedInvalid;
            }

            set
            {
                this.isAllowedInvalid = value;
                this.OnAutoPropertyChanged(nameof(this.IsAllowedInvalid));
                // IsVisible depends on this flag unless an explicit value has been set, so
                // bindings to it must be refreshed too.
                this.OnPropertyChanged(() => this.IsVisible);
            }
        }

        /// <summary>
        /// Gets the is unassigned.
        /// </summary>
        /// <value>
        /// The is unassigned.
        /// </value>
        public bool IsUnassigned
        {
            get
            {
                // An item without a valid carrier for the current machine counts as unassigned; an
                // item with no carrier is never unassigned.
                return !this.IsValid;
            }
        }

        /// <summary>
        /// Gets the is valid.
        /// </summary>
        /// <value>
        /// The is valid.
        /// </value>
        public bool IsValid
        {
            get
            {
                // With no carrier attached the item is treated as valid, so it stays visible by
                // default.
                bool isValid = true;
                if (this.YcItem != null)
                {
                    isValid = this.YcItem.IsValidForCurrentMachine;
                }

                return isValid;
            }
        }

        /// <summary>
        /// Gets whether this item should be visible.
        /// </summary>
        /// <value>
        /// The should be visible.
        /// </value>
        public bool IsVisible
        {
            get
            {
                bool isVisibleInternal = true;
                // An explicit value set through the setter overrides the computed rule
                // permanently; nothing here resets it to null.
                if (this.isVisible != null)
                {
                    isVisibleInternal = (bool)this.isVisible;
                }
                else
                {
                    // Without an override, invalid items are hidden unless the rail allows invalid
                    // entries.
                    isVisibleInternal = this.IsAllowedInvalid || this.IsValid;
                }

                return isVisibleInternal;
            }

            set
            {
                this.isVisible = value;
                this.OnAutoPropertyChanged(nameof(this.IsVisible));
            }
        }

        /// <summary>
        /// Gets the tool tip.
        /// </summary>
        public override string ToolTip
        {
            get
            {
                if (this.ActiveItem != null)
                {
                    // A sub index of zero is omitted, so the tooltip only shows "/n" for a second
                    // or later item.
                    string subIndex = this.ActiveItem.SubIndex == 0 ? string.Empty : "/" + this.ActiveItem.SubIndex;

                    if (AccessSecurity.IsRightGranted(SecurityRights.Service))
                    {
                        // The key number is appended only for users holding the service right.
                        subIndex += " - #" + this.ActiveItem.Key.Key;
                    }

                    if (this.YcItem != null)
                    {
                        // Track and base position are concatenated as text first, then the sub
                        // index is appended.
                        return string.Format("{0}{1}", this.YcItem.Track + this.YcItem.BasePosition.ToString(), subIndex);
                    }
                    else
                    {
                        // Without a carrier, falls back to the base tooltip only when there is no
                        // sub index to show.
                        return string.IsNullOrEmpty(subIndex) ? base.ToolTip : subIndex;
                    }
                }
                else
                {
                    return string.Empty;
                }
            }
        }

        /// <summary>
        /// Gets or sets the yc item.
        /// </summary>
        /// <value>
        /// The yc item.
        /// </value>
        public IYcItemViewModel YcItem
        {
            get
            {
                return this.ycItem;
            }

            set
            {
                this.ycItem = value;
                // Replacing the carrier changes validity, visibility and the tooltip, so every
                // dependent property is raised.
                this.OnAllPropertiesChanged();
            }
        }

        /// <summary>
        /// Reacts to yc item changed.
        /// </summary>
        public void OnYcItemChanged()
        {
            this.OnAllPropertiesChanged();
        }

        /// <summary>
        /// Called when all properties on this object have changed.
        /// </summary>
        protected override void OnAllPropertiesChanged()
        {
            this.OnPropertyChanged(() => this.IsValid);
            this.OnPropertyChanged(() => this.IsUnassigned);
            this.OnPropertyChanged(() => this.IsVisible);
            // Derived properties are raised before the base notification, as the existing note
            // requires.
            base.OnAllPropertiesChanged(); // must be at the end
        }
    }
}

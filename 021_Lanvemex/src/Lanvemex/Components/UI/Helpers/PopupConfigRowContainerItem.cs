using System.Windows;
using System.Windows.Input;
using System.Windows.Media;
using Lanvemex.Components.UI.WindowBase.BaseClasses;

namespace Lanvemex.Components.UI.Helpers
{
    /// <summary>
    /// One row of a popup: its parts in order plus row state, commands and optional alternative and
    /// tooltip rows.
    /// </summary>
    public class PopupConfigRowContainerItem : BindingBase
    {
        #region fields

        private readonly System.Collections.Generic.List<PopupConfigPartBase> parts;
        private Brush background;
        private bool isChecked;
        private bool isEnable;
        private Visibility visibility;
        private PopupConfigRowContainerItem alternative;
        private ICommand applyCommand;
        private ICommand closeCommand;
        private object helperObject;

        #endregion fields

        /// <summary>
        /// Initializes a new instance of the <see cref="PopupConfigRowContainerItem"/> class.
        /// </summary>
        public PopupConfigRowContainerItem()
        {
            this.parts = new System.Collections.Generic.List<PopupConfigPartBase>();
            // Rows start enabled; Visibility keeps its default value, Visible.
            this.isEnable = true;
        }

        /// <summary>
        /// Gets or sets the alternative.
        /// </summary>
        /// <value>
        /// The alternative.
        /// </value>
        public PopupConfigRowContainerItem Alternative
        {
            get
            {
                return this.alternative;
            }
            set
            {
                // Alternative raises no notice, so AlternativeParts is not refreshed in bound
                // views after a change.
                this.alternative = value;
            }
        }

        /// <summary>
        /// Gets the alternative parts.
        /// </summary>
        /// <value>
        /// The alternative parts.
        /// </value>
        public System.Collections.Generic.IList<PopupConfigPartBase> AlternativeParts
        {
            get
            {
                // Without an alternative, the row's own parts are returned, so the view always
                // gets a list.
                if (this.Alternative != null)
                {
                    return this.Alternative.Parts;
                }
                else
                {
                    return this.Parts;
                }
            }
        }

        /// <summary>
        /// Gets or sets the apply command.
        /// </summary>
        /// <value>
        /// The apply command.
        /// </value>
        public ICommand ApplyCommand
        {
            get { return this.applyCommand; }
            set { this.applyCommand = value; }
        }

        #region commands

        /// <summary>
        /// Gets or sets the background.
        /// </summary>
        /// <value>
        /// The background.
        /// </value>
        public Brush Background
        {
            get { return this.background; }
            set
            {
                this.background = value; this.OnPropertyChanged();
            }
        }

        /// <summary>
        /// Gets or sets the close command.
        /// </summary>
        /// <value>
        /// The close command.
        /// </value>
        public ICommand CloseCommand
        {
            get { return this.closeCommand; }
            set { this.closeCommand = value; }
        }

        /// <summary>
        /// Gets or sets the helper object.
        /// </summary>
        /// <value>
        /// The helper object.
        /// </value>
        public object HelperObject
        {
            get { return this.helperObject; }
            set { this.helperObject = value; }
        }
        /// <summary>
        /// Gets or sets a value indicating whether this instance is checked.
        /// </summary>
        /// <value>
        ///   <c>true</c> if this instance is checked; otherwise, <c>false</c>.
        /// </value>
        public bool IsChecked
        {
            get
            {
                return this.isChecked;
            }
            set
            {
                if (this.isChecked != value)
                {
                    this.isChecked = value;
                    this.OnPropertyChanged();
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is enable.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance is enable; otherwise, <c>false</c>.
        /// </value>
        public bool IsEnable
        {
            get
            {
                return this.isEnable;
            }
            set
            {
                if (this.isEnable != value)
                {
                    this.isEnable = value;
                    this.OnPropertyChanged();
                }
            }
        }

        private bool hasWarning;

        /// <summary>
        /// Gets or sets a value indicating whether this instance is a tool tip.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance is a tool tip; otherwise, <c>false</c>.
        /// </value>
        public bool IsToolTip
        {
            // IsToolTip shares the hasWarning field and raises no notice.
            get { return this.hasWarning; }
            set { this.hasWarning = value; }
        }

        #endregion commands

        /// <summary>
        /// Gets the parts.
        /// </summary>
        /// <value>
        /// The parts.
        /// </value>
        public System.Collections.Generic.IList<PopupConfigPartBase> Parts
        {
            get
            {
                // The list is live and mutable; parts added later raise no collection notice.
                return this.parts;
            }
        }

        private PopupConfigRowContainerItem toolTip;

        /// <summary>
        /// Gets or sets the tool tip.
        /// </summary>
        /// <value>
        /// The tool tip.
        /// </value>
        public PopupConfigRowContainerItem ToolTip
        {
            get { return this.toolTip; }
            set 
            {
                if (this.toolTip != value)
                {
                    this.toolTip = value;
                    // The new tooltip row is marked as a tooltip; assigning null throws here.
                    this.toolTip.IsToolTip = true;
                    this.OnPropertyChanged();
                }
            }
        }

        /// <summary>
        /// Gets the tool tip parts.
        /// </summary>
        /// <value>
        /// The tool tip parts.
        /// </value>
        public System.Collections.Generic.IList<PopupConfigPartBase> ToolTipParts
        {
            get
            {
                // Without a tooltip, the row's own parts are shown instead.
                if (this.ToolTip != null)
                {
                    return this.ToolTip.Parts;
                }
                else
                {
                    return this.Parts;
                }
            }
        } 

        /// <summary>
        /// Gets or sets the visibility.
        /// </summary>
        /// <value>
        /// The visibility.
        /// </value>
        public Visibility Visibility
        {
            get 
            {
                return this.visibility;
            }
            set
            {
                if (this.visibility != value)
                {
                    this.visibility = value;
                    this.OnPropertyChanged();
                }
            }
        }
    }
}

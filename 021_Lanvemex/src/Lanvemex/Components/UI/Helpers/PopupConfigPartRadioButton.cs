using System.Windows;

namespace Lanvemex.Components.UI.Helpers
{
    public class PopupConfigPartRadioButton : PopupConfigPartBase
    {
        #region fields

        private bool isChecked;
        private string groupName;

        #endregion fields

        /// <summary>
        /// Initializes a new instance of the <see cref="PopupConfigPartRadioButton"/> class.
        /// </summary>
        public PopupConfigPartRadioButton(bool isChecked, string groupName)
        {
            this.Visibility = Visibility.Visible;
            this.isChecked = isChecked;
            // The group name raises no notice, so it has to be known when the part is built.
            this.GroupName = groupName;
        }

        #region properties

        /// <summary>
        /// Gets or sets a value indicating whether this instance is checked.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance is checked; otherwise, <c>false</c>.
        /// </value>
        public bool IsChecked
        {
            get
            {
                return this.isChecked;
            }
            set
            {
                // A notice is raised even when the checked state is unchanged; keeping other
                // buttons in the group unchecked is left to the view.
                this.isChecked = value;
                this.OnPropertyChanged();
            }
        }

        /// <summary>
        /// Gets or sets the name of the group.
        /// </summary>
        /// <value>
        /// The name of the group.
        /// </value>
        public string GroupName
        {
            get { return this.groupName; }
            set { this.groupName = value; }
        }
        #endregion properties
    }
}

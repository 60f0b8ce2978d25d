using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows;

namespace Lanvemex.Components.UI.Helpers
{
    public class PopupConfigPartComboBox : PopupConfigPartBase
    {
        #region fields

        private object selectedItem;
        private bool showAsPopupConfig;

        private IEnumerable items;

        #endregion fields

        /// <summary>
        /// Initializes a new instance of the <see cref="PopupConfigPartComboBox"/> class.
        /// </summary>
        public PopupConfigPartComboBox()
        {
            this.Visibility = Visibility.Visible;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="PopupConfigPartComboBox"/> class.
        /// </summary>
        /// <param name="items">The items.</param>
        /// <param name="selectedItem">The selected item.</param>
        public PopupConfigPartComboBox(IEnumerable items, object selectedItem = null)
        {
            // The items are stored without a copy, so later changes to the source collection show
            // in this part.
            this.showAsPopupConfig = false;
            this.Visibility = Visibility.Visible;
            this.Items = items;
            // The initial selection goes straight to the field, so SelectedItemChanged is not
            // raised during construction.
            this.selectedItem = selectedItem;
        }

        /// <summary>
        /// Gets or sets the items.
        /// </summary>
        /// <value>
        /// The items.
        /// </value>
        public IEnumerable Items
        {
            get { return this.items; }
            set { this.items = value; }
        }

        #region events

        /// <summary>
        /// Occurs when [selected item changed].
        /// </summary>
        public event EventHandler SelectedItemChanged;

        #endregion events

        #region properties

        /// <summary>
        /// Gets or sets the selected item.
        /// </summary>
        /// <value>
        /// The selected item.
        /// </value>
        public object SelectedItem
        {
            get
            {
                return this.selectedItem;
            }
            set
            {
                // The selection is compared by reference, so an equal but distinct object still
                // counts as a change.
                if (this.selectedItem != value)
                {
                    this.selectedItem = value;
                    this.OnPropertyChanged();
                    // The property notice is raised before the event, and the event passes null as
                    // its arguments.
                    if (this.SelectedItemChanged != null)
                    {
                        this.SelectedItemChanged(this, null);
                    }
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether [show as popup configuration].
        /// </summary>
        /// <value>
        /// <c>true</c> if [show as popup configuration]; otherwise, <c>false</c>.
        /// </value>
        public bool ShowAsPopupConfig
        {
            get { return this.showAsPopupConfig; }
            set
            {
                this.showAsPopupConfig = value;
                this.OnPropertyChanged();
            }
        }
        #endregion properties
    }
}

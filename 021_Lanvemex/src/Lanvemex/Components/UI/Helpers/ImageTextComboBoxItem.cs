namespace Lanvemex.Components.UI.Helpers
{
    /// <summary>
    /// Stores the DropDown and Selected content templates
    /// </summary>
    public class ImageTextComboBoxItem
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ImageTextComboBoxItem"/> class.
        /// </summary>
        public ImageTextComboBoxItem()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ImageTextComboBoxItem"/> class.
        /// </summary>
        /// <param name="dropDownContent">Content of the drop down.</param>
        /// <param name="selectedContent">Content of the selected.</param>
        public ImageTextComboBoxItem(ImageTextComboBoxContent dropDownContent, ImageTextComboBoxContent selectedContent)
        {
            // Both contents are stored as given, and either may be null.
            this.DropDownContent = dropDownContent;
            this.SelectedContent = selectedContent;
        }

        /// <summary>
        /// Gets or sets the content of the drop down.
        /// </summary>
        /// <value>
        /// The content of the drop down.
        /// </value>
        public ImageTextComboBoxContent DropDownContent
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the content of the selected.
        /// </summary>
        /// <value>
        /// The content of the selected.
        /// </value>
        public ImageTextComboBoxContent SelectedContent
        {
            get;
            set;
        }

        /// <summary>
        /// Returns a <see cref="System.String"/> that represents this instance.
        /// </summary>
        /// <returns>
        /// A <see cref="System.String"/> that represents this instance.
        /// </returns>
        public override string ToString()
        {
            // Without drop-down content the default type name is returned; otherwise the drop-down
            // text is used, which may be null.
            if (this.DropDownContent == null)
            {
                return base.ToString();
            }
            else
            {
                return this.DropDownContent.Text;
            }
        }
    }
}

namespace Lanvemex.Components.UI.Dialogs
{
    /// <summary>
    /// Defines the <see cref="SizeToPatternItem" />
    /// </summary>
    public class SizeToPatternItem : BindingBase
    {
        /// <summary>
        /// Checkable wrapper around an arbitrary object, with a display description.
        /// </summary>
        private bool isChecked;
        private object dataObject;
        private string description;

        /// <summary>
        /// Initializes a new instance of the <see cref="SizeToPatternItem"/> class.
        /// </summary>
        /// <param name="item">The item<see cref="object"/></param>
        /// <param name="isChecked">The isChecked<see cref="bool"/></param>
        public SizeToPatternItem(object item, bool isChecked)
        {
            // Both setters raise change notifications, even during construction.
            DataObject = item;
            IsChecked = isChecked;
        }

        /// <summary>
        /// Gets or sets a value indicating whether IsChecked
        /// </summary>
        public bool IsChecked
        {
            get { return isChecked; }
            set { isChecked = value; OnAutoPropertyChanged(); }
        }

        /// <summary>
        /// Gets the Description
        /// </summary>
        public string Description
        {
            get { return description; }
            set { description = value; OnAutoPropertyChanged(); }
        }

        /// <summary>
        /// Gets or sets the DataObject
        /// </summary>
        public object DataObject
        {
            get { return dataObject; }
            set { dataObject = value; OnAutoPropertyChanged(); }
        }
    }
}

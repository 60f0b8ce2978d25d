namespace Lanvemex.Components.UI.BasicControls.Controls.DataGrid
{
    using System.Windows;

    /// <summary>
    /// This class defines common BehaviorProperties
    /// </summary>
    public class BehaviorProperties : BindingBase
    {
        /// <summary>
        /// isVisible
        /// </summary>
        private bool isVisible;

        /// <summary>
        /// Initializes a new instance of the <see cref="BehaviorProperties"/> class 
        /// Constructor 
        /// </summary>
        public BehaviorProperties()
        {
            // default values:
            this.IsVisible = true;
            // All user interactions are on by default, and a column has to opt out.
            this.CanUserSort = true;
            this.CanUserEdit = true;
            this.CanUserResize = true;

            // Define-by-default is off by default, unlike copy and paste.
            this.CanDefineByDefaultRow = false;
            this.CanCopyContent = true;
            this.CanPasteContent = true;

            this.HorizontalAlignment = HorizontalAlignment.Left;
            this.IsAvailableInHeaderContextMenu = true;
            // Columns are not marked as development-only unless set.
            this.IsForDevelopment = false;
        }

        /// <summary>
        /// Property for Can Copy Content
        /// </summary>
        public bool CanCopyContent { get; set; }

        /// <summary>
        /// Property for the CanDefineByDefaultRow
        /// </summary>
        public bool CanDefineByDefaultRow { get; set; }

        /// <summary>
        /// Property for the CanPasteContent
        /// </summary>
        public bool CanPasteContent { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether a user can edit a cell. 
        /// Default is true.
        /// </summary>
        public bool CanUserEdit { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether a user can resize a column.
        /// </summary>
        public bool CanUserResize { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether a user can sort a column.
        /// </summary>
        public bool CanUserSort { get; set; }

        /// <summary>
        /// Gets or sets the HorizontalAlignment of a column.
        /// </summary>
        public HorizontalAlignment HorizontalAlignment { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether this column is available in the ContextMenu
        /// </summary>
        public bool IsAvailableInHeaderContextMenu { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether a column is for development.
        /// </summary>
        public bool IsForDevelopment { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the column is visible
        /// </summary>
        public bool IsVisible
        {
            get
            {
                return this.isVisible;
            }

            set
            {
                // Change notification is raised only on a real change, which the column visibility
                // listener depends on.
                if (this.IsVisible != value)
                {
                    this.isVisible = value;
                    // The string name must match the property name for listeners keyed on it.
                    this.OnAutoPropertyChanged("IsVisible");
                }
            }
        }

        /// <summary>
        /// Gets or sets the SortMemberPath
        /// </summary>
        public string SortMemberPath { get; set; }

        /// <summary>
        /// Gets or sets a StringFormat for a property
        /// </summary>
        public string StringFormat { get; set; }
    }
}

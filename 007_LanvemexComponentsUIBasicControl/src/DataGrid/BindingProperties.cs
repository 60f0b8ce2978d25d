namespace Lanvemex.Components.UI.BasicControls.Controls.DataGrid
{
    using System.Collections.ObjectModel;

    /// <summary>
    /// This class defines BindingProperties
    /// </summary>
    public class BindingProperties
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="BindingProperties"/> class 
        /// Constructor 
        /// </summary>
        public BindingProperties()
        {
            // The collection starts empty rather than null, so callers can add paths without a
            // null check.
            this.PropertyBindingPath = new Collection<string>();
        }

        /// <summary>
        /// Gets or sets ComboBoxIsDropDownOpenBindingPath
        /// </summary>
        public string ComboBoxIsDropDownOpenBindingPath { get; set; }

        /// <summary>
        /// Gets or sets the copy paste binding path property
        /// </summary>
        public string CopyPasteBindingPath { get; set; }

        /// <summary>
        /// Gets or sets Default Value Binding Path
        /// </summary>
        public string DefaultValueBindingPath { get; set; }

        /// <summary>
        /// Gets or sets this value to show what default value that is actually being used
        /// if set to true, the defaultvalue is only being used in the textcell edit template,
        /// if set to false, the defaultvalue is only beint used for the normal template and copying-templates
        /// </summary>
        public bool OnlyUseDefaultValueInEditMode { get; set; }

        /// <summary>
        /// Gets or sets IsEnabled Binding Path
        /// </summary>
        public string IsEnabledBindingPath { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether IsUsed Binding Path
        /// </summary>
        public string IsUsedBindingPath { get; set; }

        /// <summary>
        /// Gets or sets IsVisible Binding Path
        /// </summary>
        public string IsVisibleBindingPath { get; set; }

        /// <summary>
        /// Gets or sets a value for the ItemColorBindingPath
        /// </summary>
        public string ItemColorBindingPath { get; set; }

        /// <summary>
        /// Gets or sets ItemsSource Binding Path
        /// </summary>
        public string ItemsSourceBindingPath { get; set; }

        /// <summary>
        /// Gets or sets the ItemsSourceBindingPathInVM it is used when the datalist needs to be copied in VM (useful for combobox columns)
        /// </summary>
        public string ItemsSourceBindingPathInVM { get; set; }

        /// <summary>
        /// Gets or sets OverlayImage Binding Path
        /// </summary>
        public string OverlayImageBindingPath { get; set; }

        /// <summary>
        /// Gets or sets Property Binding Path
        /// </summary>
        public Collection<string> PropertyBindingPath { get; set; }

        /// <summary>
        /// Gets or sets popup content binding path
        /// </summary>
        public string PopupContentBindingPath { get; set; }

        /// <summary>
        /// Gets or sets SelectedValuePath
        /// </summary>
        public string SelectedValuePath { get; set; }

        /// <summary>
        /// Gets or sets tool tip binding path
        /// </summary>
        public string ToolTipBindingPath { get; set; }
    }
}

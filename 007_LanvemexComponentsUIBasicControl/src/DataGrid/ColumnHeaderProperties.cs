namespace Lanvemex.Components.UI.BasicControls.Controls.DataGrid
{
    using System.Windows.Media;
    using Lanvemex.Components.Data;

    /// <summary>
    /// This class defines common Localization for DataGrid columns
    /// </summary>
    public class ColumnHeaderProperties
    {
        /// <summary>
        /// Gets or sets a column header Background
        /// </summary>
        public Brush Background { get; set; }

        /// <summary>
        /// Gets or sets Localization string
        /// </summary>
        public string LocalizedName { get; set; }

        /// <summary>
        /// Gets or sets column tool tip
        /// </summary>
        public string LocalizedToolTip { get; set; }

        /// <summary>
        /// Gets or sets the translation Header Name.
        /// </summary>
        public string LocalizedHeaderName { get; set; }

        /// <summary>
        /// Gets or sets Localization Key
        /// </summary>
        public string TranslationKey { get; set; }

        /// <summary>
        /// Gets or sets column tool tip translation key 
        /// </summary>
        public string TranslationToolTipKey { get; set; }

        /// <summary>
        /// Gets or sets the translation Header name key
        /// </summary>
        public string TranslationHeaderNameKey { get; set; }

        /// <summary>
        /// Gets or sets column header image resource
        /// </summary>
        public string HeaderIconResource { get; set; }

        /// <summary>
        /// Gets or sets column header image size
        /// </summary>
        public Dimension<int> HeaderIconSize { get; set; }

        /// <summary>
        /// Gets or sets Name Binding Path
        /// </summary>
        public string NameBindingPath { get; set; }

        /// <summary>
        /// Gets or sets the name header binding path.
        /// </summary>
        public string NameHeaderBindingPath { get; set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="ColumnHeaderProperties"/> class.
        /// </summary>
        public ColumnHeaderProperties()
        {
            // The header icon defaults to 16 by 16.
            this.HeaderIconSize = new Dimension<int>(16, 16);
            // The text and key members default to empty strings rather than null.
            // LocalizedHeaderName, TranslationHeaderNameKey and HeaderIconResource stay null.
            this.LocalizedName = string.Empty;
            this.LocalizedToolTip = string.Empty;
            this.TranslationKey = string.Empty;
            this.TranslationToolTipKey = string.Empty;
            this.NameBindingPath = string.Empty;
            this.NameHeaderBindingPath = string.Empty;
        }
    }
}

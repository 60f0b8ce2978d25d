using System.Windows;
using System.Windows.Media;
using Lanvemex.Components.UI.WindowBase.BaseClasses;

namespace Lanvemex.Components.UI.Helpers
{
    /// <summary>
    /// Template-Model for ComboBox items with Image and Text
    /// </summary>
    public class ImageTextComboBoxContent : BindingBase
    {
        #region fields

        private bool hasText;
        private Brush imageBrush;
        private double imageBrushHeight;
        private double imageBrushWidth;
        private Brush imageStrokeAndTextColor;
        private double imageStrokeThickness;
        private string imageText;
        private object helperObject;
        private Visibility imageVisibility;
        private Brush selectedImageBrush;
        private string text;
        private string toolTip;

        #endregion

        #region ctor & dtor

        /// <summary>
        /// Initializes a new instance of the <see cref="ImageTextComboBoxContent"/> class.
        /// </summary>
        public ImageTextComboBoxContent()
        {
            this.hasText = false;
            this.imageBrushHeight = 25;
            this.imageBrushWidth = 25;
            this.imageStrokeAndTextColor = Brushes.Black;
            this.imageStrokeThickness = 1;
            this.imageVisibility = Visibility.Collapsed;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ImageTextComboBoxContent"/> class.
        /// </summary>
        /// <param name="text">The text.</param>
        /// <param name="imageBrushId">The id of the image.</param>
        /// <param name="selectedImageBrushId">The selected image brush identifier.</param>
        /// <param name="imageText">The image text.</param>
        /// <param name="helpObject">The helper object.</param>
        /// <param name="strokeAndTextColor">The stroke and text color.</param>
        /// <param name="width">The width of the image.</param>
        /// <param name="imageStrokeThickness">The image stroke thickness.</param>
        public ImageTextComboBoxContent(string text, string imageBrushId, string selectedImageBrushId,
            string imageText, object helpObject = null, Brush strokeAndTextColor = null, double width = 25,
            double imageStrokeThickness = 1)
            : this()
        {
            // HasText is computed before the text field is set, and the field is written directly,
            // so building the item raises no change notice for Text.
            this.HasText = !string.IsNullOrEmpty(text);
            this.text = text;
            // Setting ImageBrush also updates ImageVisibility, so an id that resolves to no brush
            // leaves the image collapsed.
            this.ImageBrush = Utilities.GetImageBrushById(imageBrushId);
            // When the selected id resolves to nothing, the normal image brush is used, so a
            // selected item never shows an empty image while a normal one exists.
            this.SelectedImageBrush = Utilities.GetImageBrushById(selectedImageBrushId) ?? Utilities.GetImageBrushById(imageBrushId);
            this.ImageText = imageText;
            this.HelperObject = helpObject;
            this.ImageBrushWidth = width;
            // A null colour falls back to a new solid brush of the default window colour instead
            // of the black set by the parameterless constructor.
            this.ImageStrokeAndTextColor = strokeAndTextColor ?? new SolidColorBrush(ViewModels.RibbonControls.FontsColoursViewModel.DefaultWindowColor);
            this.ImageStrokeThickness = imageStrokeThickness;
        }
        #endregion

        #region properties

        /// <summary>
        /// Gets or sets a value indicating whether this content has text.
        /// </summary>
        /// <value>
        /// <c>true</c> if [has text]; otherwise, <c>false</c>.
        /// </value>
        public bool HasText
        {
            get { return this.hasText; }
            set
            {
                // The notice is raised only on a real change, so repeated assignments of the same
                // value stay silent.
                if (this.hasText != value)
                {
                    this.hasText = value;
                    this.OnPropertyChanged();
                }
            }
        }

        /// <summary>
        /// Gets or sets the space above the item in its drop-down list (kept as set; the print
        /// settings' paper and orientation lists set it).
        /// </summary>
        public double AboveLine { get; set; }

        /// <summary>
        /// Gets or sets the space below the item in its drop-down list (kept as set).
        /// </summary>
        public double BelowLine { get; set; }

        /// <summary>
        /// Gets or sets the helper object.
        /// </summary>
        /// <value>
        /// The helper object.
        /// </value>
        public object HelperObject
        {
            get { return this.helperObject; }
            // This setter raises no change notice, so bindings on HelperObject do not see later
            // assignments.
            set { this.helperObject = value; }
        }

        /// <summary>
        /// Gets or sets the image brush.
        /// </summary>
        /// <value>
        /// The image brush.
        /// </value>
        public Brush ImageBrush
        {
            get { return this.imageBrush; }
            set
            {
                this.imageBrush = value;
                // ImageVisibility only follows this setter; the default constructor leaves it
                // collapsed until a brush is assigned.
                this.ImageVisibility = this.ImageBrush != null ? Visibility.Visible : Visibility.Collapsed;
                this.OnPropertyChanged();
            }
        }

        /// <summary>
        /// Gets or sets the height of the image brush.
        /// </summary>
        /// <value>
        /// The height of the image brush.
        /// </value>
        public double ImageBrushHeight
        {
            get { return this.imageBrushHeight; }
            set { this.imageBrushHeight = value; this.OnPropertyChanged(); }
        }

        /// <summary>
        /// Gets or sets the width of the image brush.
        /// </summary>
        /// <value>
        /// The width of the image brush.
        /// </value>
        public double ImageBrushWidth
        {
            get { return this.imageBrushWidth; }
            set { this.imageBrushWidth = value; this.OnPropertyChanged(); }
        }

        /// <summary>
        /// Gets or sets the image stroke and text color.
        /// </summary>
        /// <value>
        /// The image stroke and text color.
        /// </value>
        public Brush ImageStrokeAndTextColor
        {
            get { return this.imageStrokeAndTextColor; }
            set { this.imageStrokeAndTextColor = value; this.OnPropertyChanged(); }
        }

        /// <summary>
        /// Gets or sets the image stroke thickness.
        /// </summary>
        /// <value>
        /// The image stroke thickness.
        /// </value>
        public double ImageStrokeThickness
        {
            get { return this.imageStrokeThickness; }
            set { this.imageStrokeThickness = value; this.OnPropertyChanged(); }
        }

        /// <summary>
        /// Gets or sets the image text.
        /// </summary>
        /// <value>
        /// The image text.
        /// </value>
        public string ImageText
        {
            get { return this.imageText; }
            set { this.imageText = value; this.OnPropertyChanged(); }
        }

        /// <summary>
        /// Gets the visibility of the Image.
        /// </summary>
        /// <value>
        /// The image visibility.
        /// </value>
        public Visibility ImageVisibility
        {
            get { return this.imageVisibility; }
            private set
            {
                if (this.imageVisibility != value)
                {
                    this.imageVisibility = value;
                    this.OnPropertyChanged();
                }
            }
        }

        /// <summary>
        /// Gets or sets the selected image brush.
        /// </summary>
        /// <value>
        /// The selected image brush.
        /// </value>
        public Brush SelectedImageBrush
        {
            get { return this.selectedImageBrush; }
            set { this.selectedImageBrush = value; this.OnPropertyChanged(); }
        }

        /// <summary>
        /// Gets or sets the text.
        /// </summary>
        /// <value>
        /// The text.
        /// </value>
        public string Text
        {
            get { return this.text; }
            set { this.text = value; this.OnPropertyChanged(); }
        }
        /// <summary>
        /// Gets or sets the tool tip.
        /// </summary>
        /// <value>
        /// The tool tip.
        /// </value>
        public string ToolTip
        {
            get { return this.toolTip; }
            set { this.toolTip = value; this.OnPropertyChanged(); }
        }
        #endregion
    }
}

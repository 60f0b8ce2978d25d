/*
 * One language entry for display: its text, its code and its flag image. Text and code notify only
 * on real change. The image is fixed at construction and can only be cleared, by the internal
 * Cleanup.
 */
namespace Lanvemex.Components.UI.Dialogs
{
    using Components.UI.Theme;
    using System.Windows.Media.Imaging;

    public class LanguageItemViewModel : BindingBase
    {
        /// <summary>
        /// Despite its name, this field holds a BitmapFrame, not a brush.
        /// </summary>
        private BitmapFrame imageBrush;
        private string displayText;
        private string languageCode;

        public LanguageItemViewModel(string displayText, string languageCode, BitmapFrame imageBrush)
        {
            this.displayText = displayText;
            this.languageCode = languageCode;
            this.imageBrush = imageBrush;
        }

        public string DisplayText
        {
            get
            {
                return this.displayText;
            }

            set
            {
                if (this.DisplayText != value)
                {
                    this.displayText = value;
                    this.OnAutoPropertyChanged(nameof(this.DisplayText));
                }
            }
        }

        /// <summary>
        /// Read-only, so only the constructor and Cleanup change it.
        /// </summary>
        public BitmapFrame ImageBrush
        {
            get
            {
                return this.imageBrush;
            }
        }

        public string LanguageCode
        {
            get
            {
                return this.languageCode;
            }

            set
            {
                if (this.LanguageCode != value)
                {
                    this.languageCode = value;
                    this.OnAutoPropertyChanged(nameof(this.LanguageCode));
                }
            }
        }

        /// <summary>
        /// Clears the image and announces it so bound image controls release the frame too.
        /// </summary>
        internal void Cleanup()
        {
            this.imageBrush = null;
            this.OnPropertyChanged(() => this.ImageBrush);
        }
    }
}

/*
 * Holds the colour dialog's state: a fixed initial colour, the colour being chosen and whether
 * alpha may change. Each setter raises a change notice only when the value really differs, so
 * bindings that write back an equal value cause no extra updates. Accepting the dialog does no
 * check.
 */
namespace Lanvemex.Components.UI.Dialogs
{
    using Components.Business;
    using System.Windows.Media;

    [HelpTopic(HelpTopicId.Dialog_ColorSelection)]
    public class ColorSelectionDialogViewModel : DialogViewModelBase
    {
        /// <summary>
        /// Defaults apply only until the dialog's SelectedColor setter copies one value into both
        /// fields.
        /// </summary>
        private Color initialColor = Colors.Red;
        private Color selectedColor = Colors.Blue;
        private bool canChangeAlpha;

        public bool CanChangeAlpha
        {
            get
            {
                return this.canChangeAlpha;
            }

            set
            {
                if (this.canChangeAlpha != value)
                {
                    this.canChangeAlpha = value;
                    this.OnPropertyChanged(() => CanChangeAlpha);
                }
            }
        }

        public Color InitialColor
        {
            get
            {
                return this.initialColor;
            }

            set
            {
                if (this.initialColor != value)
                {
                    this.initialColor = value;
                    this.OnPropertyChanged(() => InitialColor);
                }
            }
        }

        public Color SelectedColor
        {
            get
            {
                return this.selectedColor;
            }

            set
            {
                if (this.selectedColor != value)
                {
                    this.selectedColor = value;
                    this.OnPropertyChanged(()=>SelectedColor);
                }
            }
        }

        /// <summary>
        /// Accepts any selected colour unconditionally, since there is nothing to validate.
        /// </summary>
        protected override bool OnOk()
        {
            return true;
        }
    }
}

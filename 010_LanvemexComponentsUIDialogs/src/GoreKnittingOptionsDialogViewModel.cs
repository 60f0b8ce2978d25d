using System.Windows.Media;
using Lanvemex.Components.Business;
using Lanvemex.Components.UI.UserControls;
using Lanvemex.Components.ViewModelFactory;

namespace Lanvemex.Components.UI.Dialogs
{
    /// <summary>
    /// The viewmodel for the dialog for Gore knitting options.
    /// </summary>
    [HelpTopic(HelpTopicId.Dialog_GoreKnittingOptions)]
    public class GoreKnittingOptionsDialogViewModel : DialogViewModelBase
    {
        /// <summary>
        /// The gore knitting options controller
        /// </summary>
        private IGoreKnittingOptionsControl goreKnittingOptionsControl;

        /// <summary>
        /// Initializes a new instance of the <see cref="GoreKnittingOptionsDialogViewModel" /> class.
        /// </summary>
        /// <param name="isTelrozo">if set to <c>true</c> [is TELROZO].</param>
        /// <param name="singleShape">The single shape.</param>
        /// <param name="shapeLine">The shape line.</param>
        public GoreKnittingOptionsDialogViewModel(bool isTelrozo, ISingleShapeViewModel singleShape, ITableItemShapeLineViewModel shapeLine)
        {
            // Reading the property here creates the control on first access, so it is always
            // initialised before the dialog binds to it.
            this.GoreKnittingOptionsControl.Init(isTelrozo, singleShape, shapeLine, false);
        }

        /// <summary>
        /// Gets the image.
        /// </summary>
        /// <value>
        /// The image.
        /// </value>
        public ImageSource DialogImage
        {
            get
            {
                return ImageLibrary.LoadVectorGraphic("ShapeElementBlue16").CreateBitmap(16, 16);
            }
        }

        /// <summary>
        /// Gets the gore knitting options control.
        /// </summary>
        /// <value>
        /// The gore knitting options control.
        /// </value>
        public IGoreKnittingOptionsControl GoreKnittingOptionsControl
        {
            get
            {
                // The control is resolved on first access and the same instance is reused
                // afterwards.
                if (this.goreKnittingOptionsControl is null)
                {
                    this.goreKnittingOptionsControl = DependencyInjectionFactory.GetInstance<IGoreKnittingOptionsControl>();
                }

                return this.goreKnittingOptionsControl;
            }
        }

        /// <summary>
        /// Gets the title.
        /// </summary>
        /// <trans>
        ///   <id value="GoreKnittingOptionsDialog_Title_OptionsGoreKnitting" />
        /// </trans>
        /// <value>The title.</value>
        public string Title
        {
            get
            {
                return this.Translation["GoreKnittingOptionsDialog_Title_OptionsGoreKnitting"].ToString();
            }
        }

        /// <summary>
        /// Invoked when the language of the application has changed
        /// </summary>
        public override void OnLanguageChanged()
        {
            base.OnLanguageChanged();

            // The title is computed from the translation table each time, so a language change
            // only needs a property notification.
            this.OnPropertyChanged(() => this.Title);
        }

        /// <summary>
        /// Called when [ok].
        /// </summary>
        protected override bool OnOk()
        {
            return true;
        }
    }
}

/*
 * View model for the curve calculation parameters dialog. The constructor takes a curve parameter
 * controller from dependency injection and initializes it with the shape data passed in, and that
 * controller is what the view works with. OK cleans the controller up and always lets the dialog
 * close.
 */
using Lanvemex.Components.UI.UserControls;
using Lanvemex.Components.ViewModelFactory;
using Lanvemex.Translation;
using System.Windows;
using System.Windows.Media;

namespace Lanvemex.Components.UI.Dialogs
{
    [HelpTopicAttribute(HelpTopicId.Dialog_CurveCalculationParameters)]
    public class CurveCalculationParametersDialogViewModel : DialogViewModelBase
    {
        public CurveCalculationParametersDialogViewModel(bool isTelrozo, ITableItemShapeLineViewModel tableItemShapeLineViewModel, ISingleShapeViewModel singleShapeViewModel)
        {
            CurveParameterController = Lanvemex.DependencyInjectionFactory.GetInstance<ICurveParameterController>();
            CurveParameterController.Init(isTelrozo, tableItemShapeLineViewModel, singleShapeViewModel);
        }

        public ICurveParameterController CurveParameterController { get; }

        public ImageSource DialogImage
        {
            get { return ImageLibrary.LoadVectorGraphic("ShapeElementBlue16", false).CreateBitmap(16, 16); }
        }

        public string Title
        {
            get { return Translation["CurveCalculateParameterDialog_Title_CurveCalculation"].ToString(); }
        }

        public override void OnLanguageChanged()
        {
            // Title is looked up in the translation table on every read, so raising its change
            // makes the view fetch the text in the new language.
            OnPropertyChanged(() => Title);
            base.OnLanguageChanged();
        }

        protected override bool OnOk()
        {
            CurveParameterController.Cleanup();
            return true;
        }
    }
}

/*
 * Shows the shape grading description editor. The dialog creates its view model before
 * InitializeComponent, so bindings find it when the XAML is built. The view model takes a
 * controller from dependency injection and initialises it with a shape data view model built from
 * the global top-level data presenter. Cleanup releases the controller and drops the reference. OK
 * accepts without further work.
 */
using Lanvemex.Components.Business;
using Lanvemex.Components.UI;
using Lanvemex.Components.UI.UserControls;
using Lanvemex.Components.ViewModelFactory;
using static Lanvemex.Components.ViewModelFactory.ViewModel;

namespace Lanvemex.Components.UI.Dialogs
{
   /// <summary>
   /// Interaction logic for ShapeGradingDescriptionDialog.xaml
   /// </summary>
   public partial class ShapeGradingDescriptionDialog : DialogBase, IShapeGradingDescriptionDialog
   {

      public ShapeGradingDescriptionDialog()
      {
         DataContext = new ShapeGradingDescriptionDialogViewModel();
         InitializeComponent();
      }
   }

   [HelpTopic(HelpTopicId.GC_ShapeGradingDescription)]
   public class ShapeGradingDescriptionDialogViewModel : DialogViewModelBase
   {
      IShapeGradingDescriptionController shapeGradingDescriptionController;

      public ShapeGradingDescriptionDialogViewModel()
      {
         shapeGradingDescriptionController = DependencyInjectionFactory.GetInstance<IShapeGradingDescriptionController>();
         // The "as" cast gives null when the top-level presenter is not shape data, and that null
         // is then passed to the factory.
         var shapeDataPresenter = DependencyInjectionFactory.GetInstance<IGlobalStatus>().TopLevelDataPresenter as Lanvemex.Components.Data.PatternData.Shape.IShapeData;
         this.ShapeGradingDescriptionController.Init(ViewModelFactory.ViewModel.Factory.GetShapeDataViewModel(shapeDataPresenter));
      }

      public override void Cleanup()
      {
         this.shapeGradingDescriptionController?.Cleanup();
         // After cleanup the property returns null, and a second Cleanup skips the controller
         // through "?.".
         shapeGradingDescriptionController = null;
         base.Cleanup();
      }

      /// <summary>
      /// Gets the shape grading description controller.
      /// </summary>
      /// <value>The shape grading description controller.</value>
      public IShapeGradingDescriptionController ShapeGradingDescriptionController
      {
         get { return shapeGradingDescriptionController; }
      }

      protected override bool OnOk()
      {
         return true;
      }
   }
}

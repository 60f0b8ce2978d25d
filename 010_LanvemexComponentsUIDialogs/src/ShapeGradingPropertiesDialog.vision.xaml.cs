/*
 * Shows the shape grading properties editor. The dialog creates its view model before
 * InitializeComponent, so the XAML bindings find it. The view model takes a controller from
 * dependency injection and initialises it with a shape data view model built from the global
 * top-level data presenter. Cleanup releases the controller and clears the field. OK accepts
 * without further work.
 */
using Lanvemex.Components.Business;
using Lanvemex.Components.UI;
using Lanvemex.Components.UI.UserControls;
using Lanvemex.Components.ViewModelFactory;
using static Lanvemex.Components.ViewModelFactory.ViewModel;

namespace Lanvemex.Components.UI.Dialogs
{
   /// <summary>
   /// Interaction logic for ShapeGradingPropertiesDialog.xaml
   /// </summary>
   public partial class ShapeGradingPropertiesDialog : DialogBase, IShapeGradingPropertiesDialog
   {

      public ShapeGradingPropertiesDialog()
      {
         DataContext = new ShapeGradingPropertiesDialogViewModel();
         InitializeComponent();
      }
   }

   [HelpTopic(HelpTopicId.GC_ShapeGrading)]
   public class ShapeGradingPropertiesDialogViewModel : DialogViewModelBase
   {
      IShapeGradingPropertiesController shapeGradingPropertiesController;

      public ShapeGradingPropertiesDialogViewModel()
      {
         shapeGradingPropertiesController = DependencyInjectionFactory.GetInstance<IShapeGradingPropertiesController>();
         // The presenter is null here when it is not shape data, because the cast uses "as".
         var shapeDataPresenter = DependencyInjectionFactory.GetInstance<IGlobalStatus>().TopLevelDataPresenter as Lanvemex.Components.Data.PatternData.Shape.IShapeData;
         this.ShapeGradingPropertiesController.Init(ViewModelFactory.ViewModel.Factory.GetShapeDataViewModel(shapeDataPresenter));
      }

      public override void Cleanup()
      {
         this.shapeGradingPropertiesController?.Cleanup();
         // Clearing the field makes a repeated Cleanup skip the controller through "?.".
         shapeGradingPropertiesController = null;
         base.Cleanup();
      }

      /// <summary>
      /// Gets the shape grading properties controller.
      /// </summary>
      /// <value>The shape grading properties controller.</value>
      public IShapeGradingPropertiesController ShapeGradingPropertiesController
      {
         get { return shapeGradingPropertiesController; }
      }

      protected override bool OnOk()
      {
         return true;
      }
   }
}

/*
 * Print preview window. The constructor binds a PrintPreviewViewModel with this window as parent
 * and restores saved window settings from the inter-process data service; closing writes the
 * current settings back.
 */
namespace Lanvemex.Components.UI.Dialogs
{
   #region Using

   using System.ComponentModel;
   using System.Windows;

   using Lanvemex.Components.Data;
   using Lanvemex.Components.Data.PatternData.Shape;
   using Lanvemex.Components.UI.UserControls;

   using LanvemexServices = Lanvemex.DependencyInjectionFactory;

   #endregion

   /// <summary> Interaction logic for PrintPreviewDialog.vision.xaml. </summary>
   public partial class PrintPreviewDialog : IPrintPreviewDialog
   {

      /// <summary> Constructor. </summary>
      public PrintPreviewDialog()
      {
         InitializeComponent();
         IsCancelSupported = false;
         DataContext = new PrintPreviewViewModel(this);
         IInterProcessData interProcessData = LanvemexServices.GetInstance<IInterProcessData>();

         this.WindowSettings = interProcessData.GetPrintingPreviewDialog();

         Closing += OnClosing;
      }

      private void OnClosing(object sender, CancelEventArgs cancelEventArgs)
      {
         LanvemexServices.GetInstance<IInterProcessData>().SetPrintingPreviewDialog(this.WindowSettings);

         // Detaching the handler means the settings are saved only once, even if Closing is raised
         // again.
         Closing -= OnClosing;
      }
   }
}

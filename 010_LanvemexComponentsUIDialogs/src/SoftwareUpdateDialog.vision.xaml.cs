/*
 * A software update dialog. It calls GenericLoader.Load before building its XAML and exposes the
 * view model's IsValid. Escape runs the update cancel command, and Return is swallowed so that it
 * cannot close the dialog.
 */
using System.Windows;
using System.Windows.Input;
using Lanvemex.Components.Infrastructure;
using Lanvemex.Components.UI;
using Lanvemex.Components.UI.Theme;

namespace Lanvemex.Components.UI.Dialogs
{
   /// <summary>
   /// Interaction logic for SoftwareUpdateDialog.xaml
   /// </summary>
   public partial class SoftwareUpdateDialog : DialogBase, ISoftwareUpdateDialog
   {

      public SoftwareUpdateDialog()
      {
         GenericLoader.Load();
         this.InitializeComponent();
      }

      public bool IsValid
      {
         get { return viewModel.IsValid; }
      }

      /// <summary>
      /// Only Escape and Return are marked handled; every other key is left unhandled.
      /// </summary>
      protected override void OnPreviewKeyDown(KeyEventArgs e)
      {
         if (e.Key == Key.Escape)
         {
            viewModel.UpdateCancelCommand.Execute();
            e.Handled = true;
         }
         // not allowed to close the dialog via "Enter"
         if (e.Key == Key.Return)
         {
            e.Handled = true;
         }
      }
   }
}

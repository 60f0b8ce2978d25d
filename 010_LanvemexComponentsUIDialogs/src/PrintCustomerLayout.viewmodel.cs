/*
 * View model for the customer-layout print dialog. On the first read of PrintPreviewControl it
 * obtains an IPrintProperties service, initializes it in CustomerLayout mode with the parent
 * window and hands out its View. OnClosing forwards to that same instance, so the control must
 * have been read before the dialog closes. Help goes through the base class when the main window
 * is a ribbon window, and otherwise opens in a browser.
 */
namespace Lanvemex.Components.UI.Dialogs
{
   #region Using

   using System.Windows;

   using Lanvemex.Components.Data.PatternData.State;
   using Lanvemex.Components.UI.UserControls;

   using LanvemexServices = Lanvemex.DependencyInjectionFactory;

   #endregion

   /// <summary>Helper class for binding <see cref="IShapeData"/> object to dialog box.</summary>
   [HelpTopic(HelpTopicId.Dialog_PrintCustomerLayout)]
   public class PrintCustomerLayoutViewModel : DialogViewModelBase
   {
      #region Fields

      /// <summary>
      /// Created lazily by PrintPreviewControl and reused by OnClosing.
      /// </summary>
      private IPrintProperties printProperties;

      #endregion

      #region Construction

      public PrintCustomerLayoutViewModel(Window parent) => Parent = parent;

      #endregion

      #region Properties

      public Window Parent { get; private set; }

      /// <summary> Gets the toolbar and print preview control.</summary>
      /// <value> The print preview control. </value>
      public FrameworkElement PrintPreviewControl
      {
         get
         {
            // Only the first read creates and initializes the service; later reads return the same
            // View.
            if (printProperties == null)
            {
               printProperties = LanvemexServices.GetInstance<IPrintProperties>();
               printProperties.InitViewModel(PrintMode.CustomerLayout, Parent);
            }
            return printProperties.View;
         }
      }

      #endregion

      #region Methods

      /// <summary>   Shows the help.</summary>
      public override void ShowHelp()
      {
         if ((Application.Current.MainWindow as ActiproSoftware.Windows.Controls.Ribbon.RibbonWindow) != null)
         {
            base.ShowHelp();
         }
         else
         {
            // Without a ribbon main window, opens the topic page built from this class's HelpTopic
            // attribute.
            Infrastructure.ProcessStarter.StartBrowser(HelpUriBuilder.ToTopic(GetHelpTopic().TopicId));
         }
      }

      public void OnClosing(System.ComponentModel.CancelEventArgs cancelEventArgs)
      {
         printProperties.OnClosing(cancelEventArgs);
      }

      /// <summary>   Shows the help command.</summary>
      protected override void ShowHelpCommand_Execute()
      {
         if (LanvemexServices.GetInstance<IHelpSystem>() is null)
         {
            throw Infrastructure.StandardExceptions.ContractFailure<IHelpSystem>();
         }

         Infrastructure.ProcessStarter.StartBrowser(HelpUriBuilder.ToTopic(GetHelpTopic().TopicId));
      }

      protected override bool OnOk() => false;

      #endregion
   }
}

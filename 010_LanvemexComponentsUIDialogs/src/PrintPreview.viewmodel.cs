namespace Lanvemex.Components.UI.Dialogs
{
   #region Using

   using System.IO;
   using System.Windows;

   using Lanvemex.Components.Business;
   using Lanvemex.Components.Data.PatternData.Shape;
   using Lanvemex.Components.UI.UserControls;

   using LanvemexServices = Lanvemex.DependencyInjectionFactory;
   using TranslationManager = Lanvemex.Translation.TranslationManager;

   #endregion

   /// <summary> Helper class for binding <see cref="IShapeData" /> object to dialog box. </summary>
   [HelpTopic(HelpTopicId.Dialog_PrintPrintPreview)]
   public class PrintPreviewViewModel : DialogViewModelBase
   {
      #region Fields

      /// <summary>
      /// Created on first read of PrintPreviewControl and reused after that.
      /// </summary>
      private IPrintProperties printProperties;

      #endregion

      #region Construction

      /// <summary>
      /// Initializes a new instance of the <see cref="PrintPreviewViewModel"/> class. Constructor.
      /// </summary>
      /// <param name="parent"> The parent. </param>
      public PrintPreviewViewModel(Window parent) => Parent = parent;

      #endregion

      #region Properties

      public Window Parent { get; private set; }

      /// <summary> Gets the toolbar and print preview control. </summary>
      /// <value> The print preview control. </value>
      public FrameworkElement PrintPreviewControl
      {
         get
         {
            if (this.printProperties is null)
            {
               printProperties = LanvemexServices.GetInstance<IPrintProperties>();
               // Initialised in preview mode with the parent window before its view is returned.
               printProperties.InitViewModel(PrintMode.PrintPreview, Parent);
            }
            return printProperties.View;
         }
      }

      public string Title
      {
         get
         {
            // Only shape data adds a file name to the title; any other top-level presenter gives
            // the plain title.
            var dataPresenter = LanvemexServices.GetInstance<IGlobalStatus>().TopLevelDataPresenter as IShapeData;
            if (dataPresenter != null)
            {
               string name = dataPresenter.MetaData.Name;
               // A name without an extension gets ".telrozo" appended, so "Sock" is shown as
               // "Sock.telrozo" while "Sock.telrozo" stays unchanged.
               if (string.IsNullOrEmpty(Path.GetExtension(name)))
               {
                  name += ".telrozo";
               }

               return TranslationManager.Translation["DialogPrintPreviewTitle"].ToString() + " - " + name;
            }
            return TranslationManager.Translation["DialogPrintPreviewTitle"].ToString();
         }
      }

      #endregion

      #region Methods

      /// <summary> Shows the help command. </summary>
      protected override void ShowHelpCommand_Execute()
      {
         // A missing help system counts as a contract failure before the browser is started.
         if (LanvemexServices.GetInstance<IHelpSystem>() is null)
         {
            throw Infrastructure.StandardExceptions.ContractFailure<IHelpSystem>();
         }

         Infrastructure.ProcessStarter.StartBrowser(HelpUriBuilder.ToTopic(GetHelpTopic().TopicId));
      }

      /// <summary>
      /// Returns false, so the OK path never accepts the preview.
      /// </summary>
      protected override bool OnOk() => false;

      #endregion
   }
}

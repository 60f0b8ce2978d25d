using System.ComponentModel;
using System.Windows;
using System.Windows.Forms;

using Lanvemex.Components.Business;
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.Infrastructure;
using Lanvemex.Components.UI.UserControls;
using Lanvemex.Translation;

namespace Lanvemex.Components.UI.Dialogs
{
  /// <summary>
  ///   Interaction logic for PrintDefaultLayoutDialog.xaml
  /// </summary>
  public partial class PrintDefaultLayoutDialog : DialogBase, IPrintDefaultLayoutDialog
  {
    #region Constructors

    /// <summary>
    ///   Initializes a new instance of the <see cref="PrintDefaultLayoutDialog" /> class.
    /// </summary>
    public PrintDefaultLayoutDialog()
    {
      InitializeComponent();

      // The size is fitted to the smallest screen, 100 pixels less than its width and its height,
      // so the dialog fits on any monitor; a saved geometry replaces it afterwards.
      var height = int.MaxValue;
      var width = int.MaxValue;

      foreach (var screen in System.Windows.Forms.Screen.AllScreens)
      {
        width = System.Math.Min(width, screen.Bounds.Width - 100);
        height = System.Math.Min(height, screen.Bounds.Height - 100);
      }

      Height = height;
      Width = width;
      // This print dialog has no cancel path.
      IsCancelSupported = false;
      DataContext = new PrintDefaultLayoutViewModel(this);

      var interProcessData = DependencyInjectionFactory.GetInstance<IInterProcessData>();

      var size = interProcessData.GetPrintingDefaultDialog();

      this.WindowSettings = size;

      Closing += OnClosing;
    }

    private void OnClosing(object sender, CancelEventArgs cancelEventArgs)
    {
      var interProcessData = DependencyInjectionFactory.GetInstance<IInterProcessData>();

      interProcessData.SetPrintingDefaultDialog(this.WindowSettings);

      // The handler removes itself, so a second Closing event, for example after a cancelled
      // close, does not save again.
      Closing -= OnClosing;
    }

    #endregion Constructors
  }

  /// <summary>
  ///   PrintDefaultLayoutDlgViewModel
  /// </summary>
  [HelpTopic(HelpTopicId.Dialog_PrintStandardLayout)]
  public class PrintDefaultLayoutViewModel : DialogViewModelBase
  {
    #region Constructors

    /// <summary>
    ///   Initializes a new instance of the <see cref="PrintDefaultLayoutViewModel" /> class.
    /// </summary>
    /// <param name="parent">The parent.</param>
    public PrintDefaultLayoutViewModel(Window parent)
    {
      Parent = parent;
    }

    #endregion Constructors

    #region Public Properties

    /// <summary>
    ///   Gets the parent.
    /// </summary>
    public Window Parent { get; private set; }

    /// <summary>
    /// The print properties view model is created and initialized once, on first access, and is
    /// tied to the parent window.
    /// </summary>
    private IPrintProperties printProperties;

    /// <summary>
    ///   Gets the print preview control.
    /// </summary>
    public FrameworkElement PrintPreviewControl
    {
      get
      {
        if (printProperties == null)
        {
          printProperties = DependencyInjectionFactory.GetInstance<IPrintProperties>();

          printProperties.InitViewModel(UserControls.PrintMode.DefaultLayout, Parent);
        }

        return printProperties.View;
      }
    }

    /// <summary>
    ///   Gets the title.
    /// </summary>
    /// <value>
    ///   The title.
    /// </value>
    public string Title
    {
      get
      {
        if (DependencyInjectionFactory.GetInstance<IGlobalStatus>().TopLevelDataPresenter
            is IShapeData shapeData)
        {
          var filename = shapeData.MetaData.Name;

          if (string.IsNullOrEmpty(System.IO.Path.GetExtension(filename)))
          {
            // A name without an extension is shown with the .telrozo extension in the title.
            filename += ".telrozo";
          }

          return TranslationManager.Translation["DialogPrintDefaultTitle"] + " - " + filename;
        }
        return TranslationManager.Translation["DialogPrintDefaultTitle"].ToString();
      }
    }

    #endregion Public Properties

    #region Protected Methods

    /// <summary>
    ///   Shows the help command_ execute.
    /// </summary>
    protected override void ShowHelpCommand_Execute()
    {
      var helpSystem = DependencyInjectionFactory.GetInstance<IHelpSystem>();

      if (helpSystem == null)
      {
        throw StandardExceptions.ContractFailure<IHelpSystem>();
      }

      // Start the user help browser with url to the online help topic.
      ProcessStarter.StartBrowser(
        HelpUriBuilder.ToTopic(GetHelpTopic().TopicId));
    }

    /// <summary>
    ///   Called when [ok].
    /// </summary>
    protected override bool OnOk()
    {
      // OK never reports success through OnOk for this dialog.
      return false;
    }

    #endregion Protected Methods
  }
}

/*
 * View model for a dialog that either creates a grading shape or, when useAsAdjustShapeType is
 * set, changes an existing shape's type; both modes hand the shape to an injected control that
 * does the editing. The window size is remembered through inter-process data: the constructor
 * reads a "W=...;H=...;" string and Cleanup writes it back. OK applies the control's data, and the
 * help topic and title depend on the mode.
 */
using System;
using System.Linq;
using System.Text;

using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData;
using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.Infrastructure;
using Lanvemex.Components.UI.UserControls;
using Lanvemex.Translation;

namespace Lanvemex.Components.UI.Dialogs
{
  [HelpTopic(HelpTopicId.Dialog_NewGradingShape)]
  public class NewGradingShapeDialogViewModel : DialogViewModelBase
  {
    #region Fields (3) 

    /// <summary>
    /// NaN means no stored size; it is the start value and the fallback whenever a stored value
    /// cannot be used.
    /// </summary>
    private double windowHeight = Double.NaN;

    private double windowWidth = Double.NaN;
    private IInterProcessData interProcessData;
    #endregion Fields 

    #region Constructors (1) 

    public NewGradingShapeDialogViewModel(IShapeData shapeData, bool useAsAdjustShapeType)
    {
      UseAsAdjustShapeType = useAsAdjustShapeType;

      // The control comes from a property initializer, which runs before the constructor body, so
      // it already exists here.
      NewGradingShapeControl.Init(shapeData, useAsAdjustShapeType);

      // Stored settings are read only at run time, not in the designer.
      if (!IsDesignMode)
      {
        LoadPreviousSettings();
      }
    }

    #endregion Constructors 

    #region Properties (6) 

    public string Title
    {
      get
      {
        // The adjust mode reuses the new-shape dialog's modify-type title.
        if (UseAsAdjustShapeType)
        {
          return TranslationManager.Translation["NewShapeDialog_TitleModifyShapeType"].ToString();
        }
        else
        {
          return TranslationManager.Translation["NewGradingShapeDialog_Title"].ToString();
        }
      }
    }

    public bool UseAsAdjustShapeType { get; set; }
    /// <summary>
    /// A UserControl which hosts the ShapeImageViewer and
    /// the ShapeControl. It's independent from the ViewModel.
    /// </summary>
    public INewGradingShapeControl NewGradingShapeControl { get; } = DependencyInjectionFactory.GetInstance<INewGradingShapeControl>();

    public double WindowHeight
    {
      get { return windowHeight; }
      set
      {
        windowHeight = value;
        OnAutoPropertyChanged("WindowHeight");
      }
    }

    public double WindowWidth
    {
      get { return windowWidth; }
      set
      {
        windowWidth = value;
        OnAutoPropertyChanged("WindowWidth");
      }
    }
    private IInterProcessData InterProcessData
    {
      // Resolved on first use and cached, so the constructor's settings load and Cleanup share one
      // instance.
      get { return interProcessData ?? (interProcessData = DependencyInjectionFactory.GetInstance<IInterProcessData>()); }
    }
    #endregion Properties 

    #region Methods (5) 

    // Public Methods (1) 
    public override void Cleanup()
    {
      // Settings are saved before the control and the base are cleaned up.
      SaveSettings();

      NewGradingShapeControl.Cleanup();

      base.Cleanup();
    }

    // Protected Methods (2) 

    protected override bool OnOk()
    {
      NewGradingShapeControl.ApplyData();

      return true;
    }

    protected override void ShowHelpCommand_Execute()
    {
      // A registered help system is required even though the topic is opened in the browser
      // directly.
      if (DependencyInjectionFactory.GetInstance<IHelpSystem>() == null)
      {
        throw StandardExceptions.ContractFailure<IHelpSystem>();
      }

      //
      // Different help context for changing Fabric Piece Type (Or the shape) (UseAsAdjustShapeType == true)
      //
      if (UseAsAdjustShapeType)
      {
        ProcessStarter.StartBrowser(HelpUriBuilder.ToTopic(HelpTopicId.NewGradingShapeDialogChangeElementType));
      }
      else
      {
        ProcessStarter.StartBrowser(HelpUriBuilder.ToTopic(GetHelpTopic().TopicId));
      }
    }

    // Private Methods (2) 

    private void LoadPreviousSettings()
    {
      string setting = InterProcessData.GetViewModelDataNewShapeSerialize();
      // For example "W=800;H=600;" splits into "W=800", "H=600" and a trailing empty entry, whose
      // code "" falls to the default case.
      string[] items = setting.Split(";".ToCharArray());
      var loadValues = items.Select(item => item.Split("=".ToCharArray()));
      foreach (var item in loadValues)
      {
        string code = item[0];
        switch (code)
        {
          case "W":
            int width;
            // Only positive whole numbers are kept: "W=812.5" or "W=NaN" fail int.TryParse, and
            // "W=0" fails the check, so each sets the width back to NaN.
            if (int.TryParse(item[1], out width) && width > 0)
            {
              WindowWidth = width;
            }
            else
            {
              WindowWidth = Double.NaN;
            }
            break;

          case "H":
            int height;
            if (int.TryParse(item[1], out height) && height > 0)
            {
              WindowHeight = height;
            }
            else
            {
              WindowHeight = Double.NaN;
            }
            break;
          default:
            break;
        }
      }
    }

    private void SaveSettings()
    {
      StringBuilder sb = new StringBuilder();
      // A NaN width is written as "W=NaN", which the loader turns back into NaN.
      sb.Append("W=" + WindowWidth);
      sb.Append(";");
      sb.Append("H=" + WindowHeight);
      sb.Append(";");
      InterProcessData.SetViewModelDataNewShapeSerialize(sb.ToString());
    }
    #endregion Methods 
  }
}

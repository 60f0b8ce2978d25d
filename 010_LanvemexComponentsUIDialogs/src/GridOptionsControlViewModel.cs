/*
 * Holds the settings for three grid line levels, main, intermediate and helping, each with a color
 * option, a step and a visibility flag. Once any level is visible, the visibility setters refuse
 * to hide the last visible one. The Parent window decides whether the control offers a default
 * button or a checkbox. GridOptionsDialogViewModel reads and writes these values directly, and
 * Cleanup drops the window reference.
 */
using System.Windows;
using Lanvemex.Components.Data;
using Lanvemex.Components.Infrastructure;
using System.Windows.Media;

namespace Lanvemex.Components.UI.Dialogs
{
  /// <summary>
  /// Setters notify only on a real change, except Parent, which always re-announces its two
  /// dependent flags.
  /// </summary>
  [HelpTopic(HelpTopicId.OptionsDlg_Directory)]
  public class GridOptionsControlViewModel : ViewModelBase
  {
    internal enum GridType
    {
      Helping,
      Intermediate,
      Main
    }

    /// <summary>
    /// Steps start at 0 and visibility flags at false; the constructor sets only the colors, so
    /// callers supply steps and visibility.
    /// </summary>
    private short helpingGridStep;
    private short intermediateGridStep;
    private short mainGridStep;

    private bool helpingGridVisible;
    private bool intermediateGridVisible;
    private bool mainGridVisible;

    private Window parent;

    public ColorOption MainLineColorOption { get; set; }

    public ColorOption IntermediateLineColorOption { get; set; }

    public ColorOption HelpingLineColorOption { get; set; }

    // constructors
    public GridOptionsControlViewModel()
    {
      this.MainLineColorOption = new ColorOption(Colors.Red, Colors.DarkRed);
      this.IntermediateLineColorOption = new ColorOption(Colors.Green, Colors.DarkGreen);
      this.HelpingLineColorOption = new ColorOption(Colors.Blue, Colors.DarkBlue);
    }

    public override void Cleanup()
    {
      // Releases the parent window reference before base cleanup.
      this.parent = null;
      base.Cleanup();
    }

    /// <summary>
    /// Gets a value whether the control shows the default button or the checkbox button
    /// </summary>
    public bool IsDefaultVisible
    {
      get
      {
        // IsDefaultVisible and IsCheckboxVisible are always opposite, decided only by whether
        // Parent is an OptionsDialog; a null Parent shows the default button.
        return !(this.Parent is OptionsDialog);
      }
    }

    public bool IsCheckboxVisible
    {
      get
      {
        return this.Parent is OptionsDialog;
      }
    }

    public bool IsMainGridVisible
    {
      get
      {
        return this.mainGridVisible;
      }
      set
      {
        if (this.mainGridVisible == value) return;

        // prevent that the last checked looses its check because it is the last one.
        if ((this.helpingGridVisible || this.intermediateGridVisible) == false && value == false) return;

        this.mainGridVisible = value;
        this.OnAutoPropertyChanged();
      }
    }

    public bool IsIntermediateGridVisible
    {
      get
      {
        return this.intermediateGridVisible;
      }
      set
      {
        if (this.intermediateGridVisible == value) return;

        // prevent that the last checked looses its check because it is the last one.
        if ((this.helpingGridVisible || this.mainGridVisible) == false && value == false) return;

        this.intermediateGridVisible = value;
        this.OnAutoPropertyChanged();
      }
    }

    public bool IsHelpingGridVisible
    {
      get
      {
        return this.helpingGridVisible;
      }
      set
      {
        if (this.helpingGridVisible == value) return;

        // prevent that the last checked looses its check because it is the last one.
        if ((this.mainGridVisible || this.intermediateGridVisible) == false && value == false) return;

        this.helpingGridVisible = value;
        this.OnAutoPropertyChanged();
      }
    }

    public short MainLineStep
    {
      get
      {
        return this.mainGridStep;
      }
      set
      {
        // Steps are stored as given with no range check, so zero or negative values pass through.
        if (this.mainGridStep != value)
        {
          this.mainGridStep = value;
          this.OnAutoPropertyChanged();
        }
      }
    }

    public short IntermediateLineStep
    {
      get
      {
        return this.intermediateGridStep;
      }
      set
      {
        if (this.intermediateGridStep != value)
        {
          this.intermediateGridStep = value;
          this.OnAutoPropertyChanged();
        }
      }
    }

    public short HelpingLineStep
    {
      get
      {
        return this.helpingGridStep;
      }
      set
      {
        if (this.helpingGridStep != value)
        {
          this.helpingGridStep = value;
          this.OnAutoPropertyChanged();
        }
      }
    }

    public Window Parent
    {
      get
      {
        return this.parent;
      }
      set
      {
        // Assigned even when unchanged; both visibility flags are announced because they derive
        // from this window's type.
        this.parent = value;
        this.OnPropertyChanged(() => this.IsDefaultVisible);
        this.OnPropertyChanged(() => this.IsCheckboxVisible);
      }
    }
  }
}

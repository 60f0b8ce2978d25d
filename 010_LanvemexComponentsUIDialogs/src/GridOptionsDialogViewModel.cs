/*
 * Dialog-level view model that stores no grid values itself: every color, step and parent access
 * forwards to the embedded GridOptionsControlViewModel. GridOptionsViewModel must be assigned
 * before any other member is used, since each one dereferences it.
 */
using System.Windows;
using Lanvemex.Components.Data;
using Lanvemex.Components.Infrastructure;

namespace Lanvemex.Components.UI.Dialogs
{
  [HelpTopic(HelpTopicId.Dialog_GridOptions)]
  public class GridOptionsDialogViewModel : DialogViewModelBase
  {
    private GridOptionsControlViewModel gridOptions;

    public GridOptionsControlViewModel GridOptionsViewModel
    {
      get { return this.gridOptions; }
      set { this.gridOptions = value; }
    }

    public DataColor HelpingLineColor
    {
      // Colors are exchanged as DataColor through the ColorOption of each level.
      get { return this.gridOptions.HelpingLineColorOption.DataColor; }
      set { this.gridOptions.HelpingLineColorOption.DataColor = value; }
    }

    public short HelpingLineStep
    {
      get { return this.gridOptions.HelpingLineStep; }
      set { this.gridOptions.HelpingLineStep = value; }
    }

    public DataColor IntermediateLineColor
    {
      get { return this.gridOptions.IntermediateLineColorOption.DataColor; }
      set { this.gridOptions.IntermediateLineColorOption.DataColor = value; }
    }

    public short IntermediateLineStep
    {
      get { return this.gridOptions.IntermediateLineStep; }
      set { this.gridOptions.IntermediateLineStep = value; }
    }

    public DataColor MainLineColor
    {
      get { return this.gridOptions.MainLineColorOption.DataColor; }
      set { this.gridOptions.MainLineColorOption.DataColor = value; }
    }

    public short MainLineStep
    {
      get { return this.gridOptions.MainLineStep; }
      set { this.gridOptions.MainLineStep = value; }
    }

    public Window Parent
    {
      // Set-only; the window reaches the control view model, where it selects between the default
      // button and the checkbox.
      set { this.gridOptions.Parent = value; }
    }

    //
    // general methods

    public override void Cleanup()
    {
      // The embedded view model is cleaned up first, releasing its parent window, then the base.
      this.gridOptions.Cleanup();
      base.Cleanup();
    }

    //
    // protected methods

    protected override bool OnOk()
    {
      // Accepts OK without checks; the values were already written through to the control view
      // model.
      return true;
    }
  }
}

/*
 * Wraps GridOptionsControl in a dialog and exposes its line colors and steps through
 * IGridOptionsDialog. Each property passes through GridOptionsDialogViewModel, which forwards to
 * the control's own view model, so a value set here is the one the control shows.
 */
using System.Windows;
using Lanvemex.Components.Data;
using Lanvemex.Components.Infrastructure;

namespace Lanvemex.Components.UI.Dialogs
{
  /// <summary>
  /// Interaction logic for GridOptionsDialog.vision.xaml
  /// </summary>
  public partial class GridOptionsDialog : DialogBase, IGridOptionsDialog
  {
    public GridOptionsDialog()
    {
      this.InitializeComponent();
      // Must come before Parent is set, because the Parent setter forwards to
      // GridOptionsViewModel, which is null until this line; gridOptions is available only after
      // InitializeComponent.
      this.ViewModel.GridOptionsViewModel = this.gridOptions.ViewModel;
      this.ViewModel.Parent = this;
    }

    public GridOptionsDialogViewModel ViewModel
    {
      get { return base.ViewModel as GridOptionsDialogViewModel; }
    }

    public DataColor HelpingLineColor
    {
      get { return this.ViewModel.HelpingLineColor; }
      set { this.ViewModel.HelpingLineColor = value; }
    }

    public short HelpingLineStep
    {
      get { return this.ViewModel.HelpingLineStep; }
      set { this.ViewModel.HelpingLineStep = value; }
    }

    public DataColor IntermediateLineColor
    {
      get { return this.ViewModel.IntermediateLineColor; }
      set { this.ViewModel.IntermediateLineColor = value; }
    }

    public short IntermediateLineStep
    {
      get { return this.ViewModel.IntermediateLineStep; }
      set { this.ViewModel.IntermediateLineStep = value; }
    }

    public DataColor MainLineColor
    {
      get { return this.ViewModel.MainLineColor; }
      set { this.ViewModel.MainLineColor = value; }
    }

    public short MainLineStep
    {
      get { return this.ViewModel.MainLineStep; }
      set { this.ViewModel.MainLineStep = value; }
    }
  }
}

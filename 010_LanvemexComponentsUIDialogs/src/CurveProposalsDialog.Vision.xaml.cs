/*
 * Code-behind for the curve proposal dialog. It owns its view model from construction until
 * Cleanup and passes the caller's proposals to it in Init. SelectedCurve then returns the pair
 * behind the chosen item.
 */
using System.Collections.Generic;
using System.Windows;

using Lanvemex.Components.Business;
using Lanvemex.Components.Data.PatternData.Shape;

namespace Lanvemex.Components.UI.Dialogs
{
	/// <summary>
	/// CurveProposalsDialog.xaml Interaktionslogik
	/// </summary>
	public partial class CurveProposalsDialog : DialogBase, ICurveProposalsDialog
	{
    private CurveProposalsDialogViewModel viewModel;

    #region Init
    public CurveProposalsDialog()
    {
      this.InitializeComponent();
      this.viewModel = new CurveProposalsDialogViewModel();
    }

    #region Cleanup
    public override void Cleanup()
    {
      this.viewModel?.Cleanup();
      this.viewModel = null;
      base.Cleanup();
    }
    #endregion
    #endregion

    public void Init(IList<KeyValuePair<IList<ILineObject>, IList<Data.Position<int>>>> curveProposals, LineLocation lineLocation, bool isHandKnittingMode)
    {
      this.viewModel.Init(curveProposals, lineLocation, isHandKnittingMode);
      // DataContext is set after the view model is filled, so bindings see the items and the first
      // selection.
      this.DataContext = this.viewModel;
      this.InitViewModel();
    }

    public KeyValuePair<IList<ILineObject>, IList<Data.Position<int>>> SelectedCurve
    {
      // This needs a selected item and a view model that Cleanup has not yet released.
      get { return viewModel.SelectedCurveProposal.CurveProposal; }
    }
  }
}

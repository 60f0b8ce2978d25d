/*
 * Pairs one view model, created at construction, with a control built lazily on first View access;
 * Init fills the view model and binds it as the control's data context, and Update and
 * UpdateColorsOutOfSelection forward straight to that view model.
 */
using System.Collections.Generic;
using System.Windows;
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData.Tables;
using Lanvemex.Components.ViewModelFactory;

namespace Lanvemex.Components.UI.UserControls
{
  public class JacquardColorSequenceController : IJacquardColorSequenceController
  {
    #region Fields

    /// <summary>
    /// Created once and kept for the controller's whole life; Cleanup releases it but leaves the
    /// control untouched.
    /// </summary>
    private readonly JacquardColorSequenceViewModel viewModel;
    private JacquardColorSequenceControl view;

    #endregion

    #region Construction Destruction

    public JacquardColorSequenceController()
    {
      this.viewModel = new JacquardColorSequenceViewModel();
    }

    #endregion

    #region Properties

    /// <summary>
    /// gets the top framework element
    /// </summary>
    public FrameworkElement View => this.view ?? (this.view = new JacquardColorSequenceControl());

    #endregion

    #region Methods

    public void Cleanup()
    {
      this.viewModel.Cleanup();
    }

    public void Init(ITableData tables, IJacquardItemViewModel jacquardItemViewModel, JacquardColorSequenceControlMode jacquardColorSequenceControlMode)
    {
      this.viewModel.Init(tables, jacquardItemViewModel, jacquardColorSequenceControlMode);
      // Reading View here creates the control if needed, and only Init sets its data context.
      this.View.DataContext = this.viewModel;
    }

    public void Update(IJacquardItemViewModel jacquardItemViewModel)
    {
      this.viewModel.Update(jacquardItemViewModel);
    }

    public void UpdateColorsOutOfSelection(IEnumerable<Key16> selectedColors)
    {
      this.viewModel.UpdateColorsOutOfSelection(selectedColors);
    }

    #endregion
  }
}

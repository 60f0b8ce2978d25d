/*
 * Dialog code-behind that hands the grading shape-to-pattern choices made in its view model to the
 * caller through IGradingShapeToPatternDialog. Each property forwards to the view model read from
 * DataContext, so the caller first assigns ShapeData and reads the selections after the dialog
 * closes. On load, focus moves to the OK button.
 */
using System.Collections.Generic;
using System.Windows;

using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData;
using Lanvemex.Components.Data.PatternData.Config;
using Lanvemex.Components.Data.PatternData.Machine;
using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.Data.PatternData.Start;
using Lanvemex.Components.Data.PatternData.Tables;
using Lanvemex.Components.Infrastructure;
using Lanvemex.Components.UI.Theme;
using Lanvemex.Components.UI.UserControls;
using Lanvemex.Translation;

namespace Lanvemex.Components.UI.Dialogs
{
  /// <summary>
  /// Interaction logic for GradingShapeToPatternDialog.xaml
  /// </summary>
  public partial class GradingShapeToPatternDialog : DialogBase, IGradingShapeToPatternDialog
  {
    #region Constructors (1) 

    public GradingShapeToPatternDialog()
    {
      GenericLoader.Load();

      InitializeComponent();
    }

    #endregion Constructors 

    #region Properties (7) 

    public IMachineData MachineData
    {
      get { return ViewModel.MachineDataToBind; }
    }

    /// <summary>
    /// Assigning a non-null shape makes the view model rebuild its shape and size lists with every
    /// item checked; assigning null keeps the previous lists.
    /// </summary>
    public IShapeData ShapeData
    {
      get
      {
        return ViewModel.ShapeData;
      }
      set
      {
        ViewModel.ShapeData = value;
      }
    }

    public ICombAndClampDataRw CombAndClampData
    {
      get
      {
        return ViewModel.CombAndClampData;
      }
    }

    public bool UseComb
    {
      get
      {
        return ViewModel.UseComb;
      }
    }
    /// <summary>
    /// Get the ViewModel
    /// </summary>
    public GradingShapeToPatternDialogViewModel ViewModel
    {
      // The 'as' cast gives null unless DataContext holds this view model type, and every
      // forwarding property depends on it.
      get { return DataContext as GradingShapeToPatternDialogViewModel; }
    }

    /// <summary>
    /// Yields only the checked sizes and is evaluated again on each enumeration, so it reflects the
    /// check boxes at the time it is read.
    /// </summary>
    public IEnumerable<IShapeSize> SelectedShapeSizes
    {
      get { return ViewModel.SelectedShapeSizes; }
    }

    public IEnumerable<ITableItemRefFabricPiece> SelectedSingleShapes
    {
      get { return ViewModel.SelectedSingleShapes; }
    }
    #endregion Properties 

    #region Methods (1) 

    private void OnDialogLoaded(object sender, RoutedEventArgs e)
    {
      okButton.Focus();
    }

    #endregion Methods 
  }
}

/*
 * Code-behind for the SHP shape import dialog, which chooses a stitch density starting from either
 * shape data or a stitch density table. Each Init overload builds the visual tree, resets the
 * selected key, creates the view model from its source and restores the stored window settings
 * before fitting the window to the screen. On close, it copies the view model's stitch density key
 * into SelectedStitchDensityKey and stores the window settings again.
 */
using System;
using System.Windows;
using Lanvemex.Components.ViewModelFactory;
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData.Tables;
using System.Windows.Controls;

namespace Lanvemex.Components.UI.Dialogs
{
	/// <summary>
	/// ImportSHPShapeDialog.xaml Interaktionslogik
	/// </summary>
	public partial class ImportSHPShapeDialog : DialogBase, IImportSHPShapeDialog
	{
    public void Init(IShapeDataViewModel shapeDataViewModel, double defaultStitchDensityHeight, double defaultStitchDensityWidth)
    {
      // InitializeComponent runs here rather than in a constructor, so Init has to be called once
      // before the dialog is shown.
      this.InitializeComponent();
      this.SelectedStitchDensityKey = Key16.Empty;
      var vm = new ImportSHPShapeDialogViewModel(shapeDataViewModel, defaultStitchDensityHeight, defaultStitchDensityWidth);
      this.DataContext = vm;
      this.InitViewModel();

      // Placement is restored before SizeToScreen and MoveIntoView run on it.
      this.LoadDialogSize();

      this.SizeToScreen();
      this.MoveIntoView();
    }

    public void Init(ITableRefStitchDensity tableStitchDensity, double defaultStitchDensityHeight, double defaultStitchDensityWidth)
    {

      this.InitializeComponent();
      this.SelectedStitchDensityKey = Key16.Empty;
      var vm = new ImportSHPShapeDialogViewModel(tableStitchDensity, defaultStitchDensityHeight, defaultStitchDensityWidth);
      this.DataContext = vm;
      this.InitViewModel();

      this.LoadDialogSize();

      this.SizeToScreen();
      this.MoveIntoView();
    }

    public Key16 SelectedStitchDensityKey { get; set; }

    #region OnClosed
    protected override void OnClosed(EventArgs e)
    {
      // Remeber ID
      this.SelectedStitchDensityKey = ((ImportSHPShapeDialogViewModel)this.DataContext).StitchDensityKey;

      // Save dialog position
      this.SaveDialogSize();

      // The base close handling runs last, after the key and window settings have been read.
      base.OnClosed(e);

    }
    #endregion
    #region Helper
    private void LoadDialogSize()
    {
      string pos = DependencyInjectionFactory.GetInstance<IInterProcessData>().GetImportSHPShapeDialogPosition();
      try
      {
        this.WindowSettings = pos;
      }
      catch (Exception)
      {
        // an invalid stored position keeps the default placement
      }
    }
    private void SaveDialogSize()
    {
      DependencyInjectionFactory.GetInstance<IInterProcessData>().SetImportSHPShapeDialogPosition(this.WindowSettings);
    }
    #endregion
  }
}

/*
 * Window for the plating border dialog. The constructor loads stored window settings from the
 * shared inter-process data before sizing and placing the window. Init creates and binds the view
 * model for a design state, and OnClosed saves the settings before the base close handling.
 */
using System;
using System.CodeDom.Compiler;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData.State;


namespace Lanvemex.Components.UI.Dialogs
{
  /// <summary>
  /// Interaction logic for PlatingBorderDialog.xaml
  /// </summary>
  public partial class PlatingBorderDialog : DialogBase, IPlatingBorderDialog
  {
    private PlatingBorderDialogViewModel viewModel;

    public PlatingBorderDialog()
    {
      InitializeComponent();

      LoadDialogSize();
      SizeToScreen();
      MoveIntoView();
    }

    [SuppressMessage("ReSharper", "SuspiciousTypeConversion.Global")]
    public void Init(IDesignStateData designStateData)
    {
      // The DataContext stays unset until Init creates the view model.
      viewModel = new PlatingBorderDialogViewModel(designStateData);
      DataContext = viewModel;
      InitViewModel();
    }

    protected override void OnClosed(EventArgs e)
    {
      SaveDialogSize();
      base.OnClosed(e);
    }

    private void LoadDialogSize()
    {
      var data = DependencyInjectionFactory.GetInstance<IInterProcessData>();
      this.WindowSettings = data.GetPlatingBorderDialog();
    }

    private void SaveDialogSize()
    {
      var data = DependencyInjectionFactory.GetInstance<IInterProcessData>();
      data.SetPlatingBorderDialog(this.WindowSettings);
    }
  }
}

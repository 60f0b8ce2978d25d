/*
 * Window for the jacquard border dialog. The constructor restores stored window settings from the
 * shared inter-process data before sizing and placing the window on screen. Init creates and binds
 * the view model for a design state, and closing writes the settings back, before base.OnClosed
 * runs.
 */
using System;
using System.CodeDom.Compiler;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData.State;
using Lanvemex.Components.Data.PatternData.Tables;


namespace Lanvemex.Components.UI.Dialogs
{
  /// <summary>
  /// Interaction logic for JacquardBorderDialog.xaml
  /// </summary>
  public partial class JacquardBorderDialog : DialogBase, IJacquardBorderDialog
  {
    private JacquardBorderDialogViewModel viewModel;

    public JacquardBorderDialog()
    {
      InitializeComponent();

      LoadDialogSize();
      SizeToScreen();
      MoveIntoView();
    }

    [SuppressMessage("ReSharper", "SuspiciousTypeConversion.Global")]
    public void Init(IDesignStateData designStateData)
    {
      // The view model exists only after Init, so the DataContext stays unset until then.
      viewModel = new JacquardBorderDialogViewModel(designStateData);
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
      this.WindowSettings = data.GetJacquardBorderDialog();
    }

    private void SaveDialogSize()
    {
      var data = DependencyInjectionFactory.GetInstance<IInterProcessData>();
      data.SetJacquardBorderDialog(this.WindowSettings);
    }
  }
}

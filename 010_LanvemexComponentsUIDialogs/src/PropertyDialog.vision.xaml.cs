/*
 * Dialog shell whose content element and close button setting live on its viewModel object, so
 * every change goes through that object's notifications.
 */
using System.Windows;

namespace Lanvemex.Components.UI.Dialogs
{
  public partial class PropertyDialog : DialogBase, IPropertyDialog
  {
    public PropertyDialog()
    {
      this.InitializeComponent();
    }

    public FrameworkElement PropertyContent
    {
      get { return this.viewModel.PropertyContent; }
      set { this.viewModel.PropertyContent = value; }
    }

    public bool ShowCloseButton
    {
      get { return this.viewModel.ShowCloseButton; }
      set { this.viewModel.ShowCloseButton = value; }
    }
  }
}

/*
 * A grid exposing its data context as the item view model, or null when the context has another
 * type.
 */
using System.Windows.Controls;

namespace Lanvemex.Components.UI.UserControls
{
  internal class JacquardColorSequenceContainerItem : Grid
  {
    #region Properties

    public JacquardColorSequenceContainerItemViewModel ViewModel => this.DataContext as JacquardColorSequenceContainerItemViewModel;
    #endregion
  }
}

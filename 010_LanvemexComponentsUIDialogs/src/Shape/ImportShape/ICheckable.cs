/*
 * Tri-state check flag shared by shape size and single shape rows.
 */
namespace Lanvemex.Components.UI.Dialogs.Shape.ImportShape
{
  using System;

  public interface ICheckable
  {
    #region Properties

    Nullable<bool> IsChecked { get; set; }
    #endregion Properties
  }
}

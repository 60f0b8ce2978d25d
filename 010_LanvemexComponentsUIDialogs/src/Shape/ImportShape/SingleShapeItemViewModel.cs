/*
 * Wraps one single shape as a checkable row with a translated name.
 */
namespace Lanvemex.Components.UI.Dialogs.Shape.ImportShape
{
  using System;
  using Lanvemex.Components.Data;
  using Lanvemex.Components.Infrastructure;
  using Lanvemex.Components.UI.BasicControls;
  using Lanvemex.Translation;
  using Microsoft.WindowsAPICodePack.Dialogs;

  public class SingleShapeItemViewModel : BindingBase, ICheckable
  {
    #region Fields

    /// <summary>
    /// Starts checked, so a new size item derives a checked state from its children and every
    /// single shape begins selected for export.
    /// </summary>
    private Nullable<bool> isChecked = true;
    #endregion Fields

    #region Constructors
    public SingleShapeItemViewModel(Lanvemex.Components.Data.PatternData.Shape.ISingleShape singleShape)
            : base()
    {
      this.SingleShape = singleShape;
    }
    #endregion Constructors

    #region Properties

    public Nullable<bool> IsChecked
    {
      get
      {
        return this.isChecked;
      }

      set
      {
        // A plain setter with no cascade; parent states are derived only when they are read.
        this.isChecked = value;
        this.OnAutoPropertyChanged();
      }
    }

    public string Name
    {
      get
      {
        return TranslationManager.GetTextByGID(this.SingleShape.MetaData.Name);
      }
    }

    public Lanvemex.Components.Data.PatternData.Shape.ISingleShape SingleShape { get; }
    #endregion Properties
  }
}

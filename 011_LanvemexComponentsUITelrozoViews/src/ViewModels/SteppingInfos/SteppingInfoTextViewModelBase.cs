namespace Lanvemex.Components.UI.TelrozoViews.Common.ViewModels.SteppingInfos
{
  using System;
  using System.Windows;

  /// <summary>
  /// Base for panels that show a text block; subclasses rebuild Text in Refresh.
  /// </summary>
  public abstract class SteppingInfoTextViewModelBase : SteppingInfoItemsPositionBaseViewModel
  {
    #region Private fields

    private string text;
    #endregion

    /// <summary>
    /// Refreshes this instance.
    /// </summary>
    public abstract void Refresh();

    #region Constructors and Destructors

    /// <summary>
    /// Initializes a new instance of the <see cref="SteppingInfoTextViewModelBase"/> class.
    /// </summary>
    /// <param name="telrozoSingleShapeViewModel"></param>
    /// <param name="defaultDataPositionInCm"></param>
    protected SteppingInfoTextViewModelBase(TelrozoSingleShapeViewModel telrozoSingleShapeViewModel, Point defaultDataPositionInCm)
      : base(telrozoSingleShapeViewModel, defaultDataPositionInCm)
    {
    }

    #endregion

    #region Public Properties

    /// <summary>
    /// Gets or sets the text.
    /// </summary>
    public String Text
    {
      get
      {
        return text;
      }

      set
      {
        // An unchanged value raises no notification, so repeated Refresh calls do not redraw the
        // view.
        if (text == value)
        {
          return;
        }

        text = value;
        OnAutoPropertyChanged();
      }
    }
    #endregion
  }
}

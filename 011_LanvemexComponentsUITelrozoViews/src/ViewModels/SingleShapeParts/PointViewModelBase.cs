using System.Windows;
using Lanvemex.Components.Data.PatternData.Tables;
using Lanvemex.Components.UI.TelrozoViews.Common.Helpers;
using Lanvemex.Components.UI.TelrozoViews.Common.Interfaces;

namespace Lanvemex.Components.UI.TelrozoViews.Common.ViewModels.SingleShapeParts;

/// <summary>
/// This is the base for parts located at a single point. The point is held in PositionInCm.
/// </summary>
public class PointViewModelBase : SingleShapePartViewModel, ITelrozoPoint
{
  /// <summary>
  ///   Default Initializer
  ///   MUST be called initialze with PositionInCm property. => Z.B. use default constructor with positionInCm parameter
  /// </summary>
  /// <param name="telrozoSingleShapeViewModel"></param>
  public PointViewModelBase(TelrozoSingleShapeViewModel telrozoSingleShapeViewModel) : base(telrozoSingleShapeViewModel)
  {
  }

  /// <summary>
  ///   ImplicitInitializer
  ///   Not must be called to initialze with PositionInCm property.
  /// </summary>
  /// <param name="telrozoSingleShapeViewModel"></param>
  /// <param name="positionInCm"></param>
  public PointViewModelBase(TelrozoSingleShapeViewModel telrozoSingleShapeViewModel, Point positionInCm)
      : base(telrozoSingleShapeViewModel)
  {
    // The position is assigned through the property, so derived classes can overwrite it later in
    // their own constructors.
    PositionInCm = positionInCm;
  }

  private Point positionInCm;

  /// <summary>
  /// Gets or sets the position in centimeter.
  /// </summary>
  /// <value>
  /// The position in centimeter.
  /// </value>
  public Point PositionInCm
  {
    get { return positionInCm; }
    set
    {
      // Assigning an equal value returns early. No change notification is raised in either case.
      if (positionInCm == value)
      {
        return;
      }
      positionInCm = value;
    }
  }
}

using JetBrains.Annotations;
using Lanvemex.Components.Data.PatternData.State;

namespace Lanvemex.Components.Data.PatternData.Tables;

/*
 * Do not add or modify members of this interface
 * Each incompatible change will break all objects implementing this interface outside of this application
 * If you really need to add or modify a member you should create a new interface and extend this one
 */

public interface ITableItemRefPositionInfoLineBase : ITableItemRefPositionInfoBase
{
    #pragma warning disable 1591

    #region Methods

    #endregion

    #region Properties

    /// <summary>
    /// Properties for position info of shape lines: deviations, target positions in stitches and
    /// curve checks.
    /// </summary>
    bool IsStartGeometry { get; set; }

    Position<int> DeviationPositionInStitches { get; set; }

    /// <summary>
    /// The curve length is stored in centimeters, while the deviation and target positions are in
    /// stitches.
    /// </summary>
    double EffectiveCurveLengthInCm { get; set; }

    bool IsMonitoringDistanceExceed { get; set; }

    ShapeLineErrorState ErrorState { get; set; }

    Position<int> TargetPositionInStitches { get; set; }

    /// <summary>
    /// The line's start and end points in stitches and whether it runs vertically or
    /// horizontally, as the position extensions initialise them (InitLinePosition).
    /// </summary>
    Position<int> StartPoint { get; set; }

    Position<int> LineEndPoint { get; set; }

    bool VertHorizLine { get; set; }

    #endregion
    #pragma warning restore 1591
}

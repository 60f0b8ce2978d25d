using JetBrains.Annotations;
using Lanvemex.Components.Data.PatternData.State;

namespace Lanvemex.Components.Data.PatternData.Tables;

/*
 * Do not add or modify members of this interface
 * Each incompatible change will break all objects implementing this interface outside of this application
 * If you really need to add or modify a member you should create a new interface and extend this one
 */

public interface ITableItemRefPositionInfoMarkBase : ITableItemRefPositionInfoBase
{
    #pragma warning disable 1591

    #region Methods

    #endregion

    #region Properties

    /// <summary>
    /// Position info for marks; the absolute position is kept in stitches beside the inherited cm
    /// positions.
    /// </summary>
    bool IsOriginPointAllSizes { get; set; }

    bool IsPatternElementJacquardForYarnCalculation { get; set; }

    Position<int> AbsolutePositionInStitches { get; set; }

    #endregion

    #pragma warning restore 1591
}

using System.Windows;
using Lanvemex.Components.Data.PatternData.Pattern;
using Lanvemex.Components.Data.PatternData.Tables;
using Lanvemex.Components.Data.PatternData.Machine;
using Lanvemex.Components.Data.PatternData;
using Lanvemex.Components.Data.PatternData.Config;

namespace Lanvemex.Components.Data.PatternData.State
{
  /// <summary>Technical state.</summary>
  public interface ITechnicStateData : IStateDataBase
  {
    /// <summary>
    /// Technic states attach under a design region; the setter allows moving a state to another
    /// region.
    /// </summary>
    IDesignRegionData ParentRegion { get; set; }

    /// <summary>access the meta data interface</summary>
    new ITechnicStateDataMetaData MetaData { get; }

    bool IsCompleteAndValid { get; set; }

    bool IsError { get; set; }

    bool IsModifiedByUser { get; set; }

    bool IsOutOfDate { get; set; }

    /// <summary>
    /// Both arguments are row indexes into this state, as used by GetRowByIndex.
    /// </summary>
    void ExchangeRows( int firstRowIndex, int secondRowIndex );

    /// <summary>
    /// Whether the state's YD and YG data no longer fit its region (the region services skip such
    /// states when yarn carriers or YDIs change).
    /// </summary>
    bool IsYdAndYgInvalid();

    /// <summary>
    /// Set where a yarn carrier, track or YDI that the state uses changed, kept as set.
    /// </summary>
    bool ShapeAdaptationDone { get; set; }

    /// <summary>
    /// Whether the state is knitted radially; a form placed in its region is then not checked for a resize.
    /// </summary>
    bool ForceRadialKnitting();
  }
}

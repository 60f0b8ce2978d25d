/*
 * Declares a region over a state's rows, with an id, an index, start and end row ids and the ids
 * of overlapping regions, and a handler, tagged with a fixed interop Guid, that protects or
 * unprotects a state's selection.
 */
using System;
using System.Runtime.InteropServices;

namespace Lanvemex.Components.Data.PatternData.State
{
  public interface IRegionDataBase : IDataContractRef, ILanvemexCloneable<IRegionDataBase>
  {
    IStateDataBase SourceState { get; }
    Guid Id { get; set; }
    /// <summary>
    /// The region's bounds are given as row keys, not as row indexes.
    /// </summary>
    Key32 AssociatedStartRowId { get; set; }
    Key32 AssociatedEndRowId { get; set; }
    Int32 Index { get; set; }
    Int32 NrOfRows { get; }
    /// <summary>The ids of the regions whose rows this region overlaps (kept as set).</summary>
    System.Collections.Generic.IList<Guid> Overlaps { get; set; }
  }

  [Guid ( "A4A730B5-3C1B-47E4-B223-C674F941633F" )]
  public interface IProtectionFlagHandler
  {
    void ProtectSelection ( IStateDataBase state );
    void UnprotectAll ( IStateDataBase state );
    void UnprotectSelection ( IStateDataBase state );
  }
}

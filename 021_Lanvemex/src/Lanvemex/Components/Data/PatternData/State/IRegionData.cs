using System;
using JetBrains.Annotations;
using Lanvemex.Components.Data.PatternData.Config;
using Lanvemex.Components.Data.PatternData.Start;

namespace Lanvemex.Components.Data.PatternData.State
{
  /// <summary>
  /// Minimal region whose clone keeps its own narrower type.
  /// </summary>
  public interface ISimpleRegionData : IRegionDataBase
  {
    ISimpleRegionData LanvemexClone ();
  }

  // Methods are hiding name locations and therefor the interface specifiers count as duplicates. Error is suppressed for that reason.
#pragma warning disable 108
  public interface INewRegionData : IDataContract, IModifyEnqueue
  {
    /// <summary>
    /// Region settings; IsEmpty marks a region with no content, while StartDataRef stays non-null.
    /// </summary>
    Key16 Color { get; set; }
    ICombAndClampDataRw CombAndClampDataRw { get; set; }
    UnionKeyOrId FillingKnittingElement { get; set; }
    Int32 Height { get; set; }
    Int32 Width { get; set; }
    KnittingTechnology KnittingTechnology { get; set; }
    /// <summary>
    /// always there, but may be empty if <see cref="IsEmpty"/>
    /// </summary>
    [ NotNull ] IStartDataRef StartDataRef { get; }
    Boolean IsEmpty { get; }
  }
#pragma warning restore 108
}

/*
 * Declares a pattern element's state data, which adds the presenting pattern element data and its
 * own meta data to the state base; that meta data holds a settable picking-up element key or id
 * and a get-only start data reference.
 */
using System.Collections.Concurrent ;
using System.Runtime.CompilerServices;
using Lanvemex.Components.Data.PatternData.PatternElement ;
using Lanvemex.Components.Data.PatternData.Start ;

namespace Lanvemex.Components.Data.PatternData.State
{
  public interface IPatternElementStateData : IStateDataBase
  {
    /// <summary>
    /// the according PatternData element with nested DataConcept|Elements
    /// </summary>
    IPatternElementData Presenter { get; }
    /// <summary>
    /// PatternData internal Statedata
    /// </summary>
    IPatternElementStateDataMetaData MetaData { get ; }
  }

  public interface IPatternElementStateDataMetaData: IStateDataBaseMetaData
  {
    UnionKeyOrId PickingUpElementKeyOrId { get; set; }

    IStartDataRef StartData { get; }
  }
}

/*
 * Transfer surrounding control data item whose candidate values are a single byte sequence.
 */
using System.Collections.Generic;
using Lanvemex.Components.Data.PatternData.State;
namespace Lanvemex.Components.ViewModelFactory 
{
  public interface ITransferSurroundingItemViewModel : IControlDataRepositoryItem<IControlDataTransferSurroundingRw>
  {
    IEnumerable<byte> PossibleValues { get; }
  }
}

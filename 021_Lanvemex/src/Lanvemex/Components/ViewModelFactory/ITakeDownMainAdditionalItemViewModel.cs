/*
 * Take-down control data item whose candidate values are ushort, unlike the byte lists of similar
 * items.
 */
using System.Collections.Generic;
using Lanvemex.Components.Data.PatternData.State;
namespace Lanvemex.Components.ViewModelFactory 
{
  public interface ITakeDownMainAdditionalItemViewModel : IControlDataRepositoryItem<IControlDataTakeDownMainRw>
  {
    IEnumerable<ushort> PossibleValues { get; }
  }
}

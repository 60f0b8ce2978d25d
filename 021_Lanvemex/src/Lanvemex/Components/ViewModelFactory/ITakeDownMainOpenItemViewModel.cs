/*
 * Take-down open control data item whose candidate values are bytes, so each lies between 0 and
 * 255.
 */
using System.Collections.Generic;
using Lanvemex.Components.Data.PatternData.State;
namespace Lanvemex.Components.ViewModelFactory 
{
  public interface ITakeDownMainOpenItemViewModel : IControlDataRepositoryItem<IControlDataTakeDownMainOpenRw>
  {
    IEnumerable<byte> PossibleValues { get; }
  }
}

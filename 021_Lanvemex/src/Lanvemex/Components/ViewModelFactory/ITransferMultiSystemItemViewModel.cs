/*
 * Transfer control data item offering three candidate lists (direction, maximum distance, distance
 * from racking) and a validation of the transfer order.
 */
using System.Collections.Generic;
using JetBrains.Annotations;
using Lanvemex.Components.Business;
using Lanvemex.Components.Data.PatternData.State;
using static Lanvemex.Components.Data.PatternData.State.IControlDataEnums;
namespace Lanvemex.Components.ViewModelFactory 
{
  public interface ITransferMultiSystemItemViewModel : IControlDataRepositoryItem<IControlDataTransferMultiSystemRw>
  {
    /// <summary>
    /// TransferDirectionInstruction resolves through the using static import of IControlDataEnums.
    /// </summary>
    IEnumerable<TransferDirectionInstruction> TransferDirectionPossibleValues { get; }

    IEnumerable<byte> MaxDistancePossibleValues { get; }
    
    IEnumerable<byte> DistanceFromRackingPossibleValues { get; }

    IValidation TransferMultiSystemOrderValidation { get; }
  }
}

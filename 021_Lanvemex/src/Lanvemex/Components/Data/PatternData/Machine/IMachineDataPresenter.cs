/*
 * Gives modify-queue access to the machine data it presents.
 */
namespace Lanvemex.Components.Data.PatternData.Machine
{ 
    public interface IMachineDataPresenter : IModifyEnqueue
    {
        IMachineData MachineData { get; }
    }
}

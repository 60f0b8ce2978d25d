/*
 * Declares the comb's availability, its enabled switch, its type and a check flag. CombProperties
 * names its settable property and CombType lists its classes.
 */
namespace Lanvemex.Components.Data.PatternData.Machine
{
    public interface IMcAttribComb : IDataContract, IDataContractRef
    {
        bool IsAvailable { get; }
        bool IsEnabled { get; set; }
        CombType TypeId { get; }
        bool Check { get; }
    }

    public enum CombProperties
    {
        HasClientData,
        IsEnabled
    }

    public enum CombType
    {
        CombNot,
        CombBaseClass,
        CombCompactClass,
        CombTopClass,
        CombSpecialClass,
        CombTCS
    }
}

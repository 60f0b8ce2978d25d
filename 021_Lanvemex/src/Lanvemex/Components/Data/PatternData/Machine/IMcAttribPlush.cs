/*
 * Declares the plush option: its availability, an enabled switch and the two knitting systems it
 * uses, with a second pair of systems for tandem operation.
 */
using Lanvemex.Components.Data.PatternData.State;

namespace Lanvemex.Components.Data.PatternData.Machine
{
    public interface IMcAttribPlush : IDataContract, IDataContractRef
    {
        bool IsEnabled { get; set; }
        bool IsAvailable { get; }
        IControlDataEnums.KnittingSystem System1 { get; }
        IControlDataEnums.KnittingSystem System2 { get; }
        IControlDataEnums.KnittingSystem TandemSystem1 { get; }
        IControlDataEnums.KnittingSystem TandemSystem2 { get; }
    }

    public enum PlushProperties
    {
        HasClientData,
        IsEnabled
    }
}

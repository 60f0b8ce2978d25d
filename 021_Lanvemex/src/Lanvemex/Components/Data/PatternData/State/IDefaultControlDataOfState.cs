/*
 * Holds default control data by ControlDataKind: Get returns one by kind, typed or untyped, Set
 * takes a writable value, and InitFrom copies another instance.
 */
namespace Lanvemex.Components.Data.PatternData.State
{
    [System.Runtime.InteropServices.Guid("0127500B-D6C6-4259-A666-08744F7D74D6")]
    public interface IDefaultControlDataOfState : IDataContract
    {
        void InitFrom(IDefaultControlDataOfState source);
        T Get<T>(ControlDataKind cdKind) where T : IControlDataBase;
        IControlDataBase Get(ControlDataKind cdKind);
        void Set(IControlDataBaseRw value);
        bool IsInitialized { get; }
        bool ContainsKind(ControlDataKind cdKind);
    }
}

/*
 * Declares the machine's base identification: its type names, versions, ids, CPU and capability
 * flags. Only the type name, the OS version and the CPU are settable.
 */
namespace Lanvemex.Components.Data.PatternData.Machine
{
    public interface IMcAttribBase : IDataContract
    {
        string TypeName { get; set; }
        string FullName { get; }
        string McOsVersion { get; set; }
        string Annotations { get; }
        int DalranixMcId { get; }
        int DkNo { get; }
        int ClassId { get; }
        int GenerationId { get; }
        int ComponentType { get; }
        string CPU { get; set; }
        bool IsKnitAndWear { get; }
        bool IsNotSupported { get; }
    }
}

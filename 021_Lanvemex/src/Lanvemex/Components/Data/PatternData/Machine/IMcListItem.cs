/*
 * Carries one machine's ids, type name, CPU, system count and distance, needle bed width, and its
 * tandem and setup type flags.
 */
namespace Lanvemex.Components.Data.PatternData.Machine
{
    /// <summary>
    /// represents an entry of the MC list
    /// </summary>
    public interface IMcListItem
    {
        int DalranixMachineID { get; set; }
        int DkNo { get; set; }
        string TypeName { get; set; }
        string CPU { get; set; }
        int SysCount { get; set; }
        double SysDistance { get; set; }
        double NBWidth { get; set; }
        bool Tandem { get; set; }
        /// <summary>
        /// The two setup types are two separate flags, not a SetupType value.
        /// </summary>
        bool SetupTyp1 { get; set; }
        bool SetupTyp2 { get; set; }
    }
}

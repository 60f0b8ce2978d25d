/*
 * Declares a numeric code set and the contract for a component that holds and runs a workflow of
 * process units over pattern data. Callers load a workflow from a file path or an XML element,
 * then start, stop, continue or cancel it, and can edit it by inserting or replacing units.
 * Changes reach listeners through property-change notification and a separate event carrying the
 * affected unit.
 */
namespace A {

    /// <summary>
    /// Each member's value equals the number in its name, from 100 to 108, so an int in that range
    /// casts to its matching member.
    /// </summary>
    public enum ProcessCode
    {
        Code100 = 100,
        Code101 = 101,
        Code102 = 102,
        Code103 = 103,
        Code104 = 104,
        Code105 = 105,
        Code106 = 106,
        Code107 = 107,
        Code108 = 108
    }
}

namespace Lanvemex.Components.Technic {

    /// <summary>
    /// The fixed Guid keeps the interface identity stable for COM interop.
    /// </summary>
    [System.Runtime.InteropServices.Guid("D6FCC225-05D7-4B68-A991-207CB39563BF")]
    public interface ITechnicalProcessing : System.ComponentModel.INotifyPropertyChanged
    {
        /// <summary>
        /// Raised with the affected ProcessUnit as event data.
        /// </summary>
        event System.EventHandler<System.EventArgs<ProcessUnit>> ProcessUnitChanged;

        Lanvemex.Components.Data.PatternData.Pattern.IPatternData PatternData { get; set; }

        Lanvemex.Components.Technic.ProcessingWorkingMode WorkingMode { get; set; }

        Lanvemex.Components.Technic.InstanceIdentification InstanceId { get; set; }

        Lanvemex.Components.Technic.IAutoExpandProcess AutoExpandProcess { get; }

        Lanvemex.Components.Technic.IAutoTechnicProcess AutoTechnicProcess { get; }

        ProcessUnit CurrentProcessUnit { get; set; }

        System.Collections.Generic.IEnumerable<string> DefaultWorkflows { get; }

        Lanvemex.Components.Data.PatternData.State.IDesignRegionData Region { get; set; }

        bool LoadWorkflow(string filename);

        bool LoadWorkflow(System.Xml.Linq.XElement xmlWorkflow);

        bool SaveWorkflow(string filename);

        string WorkflowName { get; set; }

        void StartWorkflow();

        void StopWorkflow();

        void ContinueWorkflow();

        void CancelWorkflow();

        void ExecuteProcessUnit(ProcessUnit processUnit);

        void InsertProcessUnit(Lanvemex.Components.Technic.WorkflowPartition partition, int index, ProcessUnit processUnit);

        void ReplaceProcessUnit(ProcessUnit oldProcessUnit, ProcessUnit newProcessUnit);

        string GetRuntimeReport();

        Lanvemex.Components.Data.PatternData.State.IExpandedStateData ExpandedState { get; }

        Lanvemex.Components.Data.PatternData.State.ITechnicStateData TechnicState { get; }
    }
}

// Stand-in for the technique engine's technical processing (ITechnicalProcessing): the workflows of
// process units that expand a design region and turn it into its technic state. It keeps what the
// caller sets, loads and saves no workflow (false, "not done") and makes no expanded or technic
// state; its automatic expand process (AutoExpandProcess) updates nothing.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Xml.Linq;
using Lanvemex.Components.Data.PatternData.Pattern;
using Lanvemex.Components.Data.PatternData.State;
using Lanvemex.Components.Technic;

namespace Lanvemex.TechnicEngine
{
    public sealed class TechnicalProcessing : ITechnicalProcessing
    {
        private readonly IAutoExpandProcess autoExpandProcess = new AutoExpandProcess();

        public event PropertyChangedEventHandler PropertyChanged;

        public event EventHandler<EventArgs<ProcessUnit>> ProcessUnitChanged;

        public IPatternData PatternData { get; set; }

        public ProcessingWorkingMode WorkingMode { get; set; }

        public InstanceIdentification InstanceId { get; set; }

        public IAutoExpandProcess AutoExpandProcess
        {
            get { return autoExpandProcess; }
        }

        /// <summary>No automatic technic process.</summary>
        public IAutoTechnicProcess AutoTechnicProcess
        {
            get { return null; }
        }

        public ProcessUnit CurrentProcessUnit { get; set; }

        public IEnumerable<string> DefaultWorkflows
        {
            get { return Enumerable.Empty<string>(); }
        }

        public IDesignRegionData Region { get; set; }

        public string WorkflowName { get; set; }

        /// <summary>No expanded state is made.</summary>
        public IExpandedStateData ExpandedState
        {
            get { return null; }
        }

        /// <summary>No technic state is made.</summary>
        public ITechnicStateData TechnicState
        {
            get { return null; }
        }

        public bool LoadWorkflow(string filename)
        {
            return false;
        }

        public bool LoadWorkflow(XElement xmlWorkflow)
        {
            return false;
        }

        public bool SaveWorkflow(string filename)
        {
            return false;
        }

        public void StartWorkflow()
        {
        }

        public void StopWorkflow()
        {
        }

        public void ContinueWorkflow()
        {
        }

        public void CancelWorkflow()
        {
        }

        public void ExecuteProcessUnit(ProcessUnit processUnit)
        {
        }

        public void InsertProcessUnit(WorkflowPartition partition, int index, ProcessUnit processUnit)
        {
        }

        public void ReplaceProcessUnit(ProcessUnit oldProcessUnit, ProcessUnit newProcessUnit)
        {
        }

        public string GetRuntimeReport()
        {
            return string.Empty;
        }
    }
}

/*
 * Carries a job's outcome: a status message, text messages, the items whose attributes changed
 * together with their new attribute sets, and the Guids of deleted items. Source id, destination
 * id and job type are set after construction.
 */
namespace Lanvemex.Components.UI.KnitExplorer
{
    using System;
    using System.Collections.Generic;

    public class JobResultRecievedEventArgs : JobEventArgsBase
    {
        public JobResultRecievedEventArgs(string jobId, ExplorerJobResultMessage jobStatusMessage, string[] messages)
            : base(jobId)
        {
            _messages = messages;
            // Both collections start empty, so producers can add to them directly and readers need
            // no null checks. The readonly fields fix only the references, and the contents stay
            // changeable through the properties.
            _modifiedItems = new Dictionary<IExplorerItem, BridgeAttributes>();
            _deletedItems = new List<Guid>();
            _jobStatusMessage = jobStatusMessage;
        }

        private readonly string[] _messages;
        public string[] Messages { get { return _messages; } }

        private readonly IDictionary<IExplorerItem, BridgeAttributes> _modifiedItems;
        public IDictionary<IExplorerItem, BridgeAttributes> ModifiedItems { get { return _modifiedItems; } }

        private readonly IList<Guid> _deletedItems;
        public IList<Guid> DeletedItems { get { return _deletedItems; } }

        private string _sourceId;
        public string SourceId
        {
            get { return _sourceId; }
            set { _sourceId = value; }
        }

        private string _destinationId;
        public string DestinationId
        {
            get { return _destinationId; }
            set { _destinationId = value; }
        }

        ExplorerJobResultMessage _jobStatusMessage;
        public ExplorerJobResultMessage JobStatusMessage
        {
            get { return _jobStatusMessage; }
        }

        private JobTypes _jobType;
        public JobTypes JobType
        {
            get { return _jobType; }
            set { _jobType = value; }
        }
    }
}

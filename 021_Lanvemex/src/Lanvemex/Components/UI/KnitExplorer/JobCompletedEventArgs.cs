/*
 * Carries what is reported when a job finishes. The job id and destination id are fixed at
 * construction, while messages, source id and the resulting explorer item are set afterwards and
 * stay null until then. The Messages array is handed out as is, so a change to it is seen by every
 * holder.
 */
namespace Lanvemex.Components.UI.KnitExplorer
{
    public class JobCompletedEventArgs : JobEventArgsBase
    {
        private string _destinationId;
        private string[] _messages;
        private string _sourceId;
        private IExplorerItem _explorerItem;


        public JobCompletedEventArgs(string jobId, string destinationId)
            : base(jobId)
        {
            _destinationId = destinationId;
        }

        public string DestinationId
        {
            get { return _destinationId; }
        }

        public string[] Messages
        {
            get { return _messages; }
            set { _messages = value; }
        }

        public string SourceId
        {
            get { return _sourceId; }
            set { _sourceId = value; }
        }

        public IExplorerItem ExplorerItem
        {
            get { return _explorerItem; }
            set { _explorerItem = value; }
        }
    }
}

/*
 * Holds the job id, fixed at construction, for the job event argument classes.
 */
namespace Lanvemex.Components.UI.KnitExplorer
{
    public class JobEventArgsBase
    {
        private string _id;

        public JobEventArgsBase(string id)
        {
            _id = id;
        }

        public string JobId
        {
            get { return _id; }
        }
    }
}

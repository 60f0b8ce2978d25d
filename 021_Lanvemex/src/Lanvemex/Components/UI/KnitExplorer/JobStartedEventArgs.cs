/*
 * Signals a job start and carries nothing but the job id.
 */
namespace Lanvemex.Components.UI.KnitExplorer
{
    public class JobStartedEventArgs : JobEventArgsBase
    {
        public JobStartedEventArgs(string id)
            : base(id)
        {
        }
    }
}

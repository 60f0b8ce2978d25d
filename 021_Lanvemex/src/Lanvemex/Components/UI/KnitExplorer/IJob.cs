/*
 * Base job with an id, a status, Execute, and events for start, progress, completion and result.
 */
namespace Lanvemex.Components.UI.KnitExplorer
{
	public interface IJob
	{
		string JobId { get; }

		JobStatus JobStatus { get; }

		void Execute();

		event JobStarted Started;
		event JobProgress Progressed;
		event JobCompleted Completed;
		event JobResult ResultReceived;	
	}
}

/*
 * Job states, with Waiting as 0 and the default, plus the IJob event delegates, each taking one
 * object argument.
 */
namespace Lanvemex.Components.UI.KnitExplorer
{
	public enum JobStatus
	{
		Waiting = 0,
		Progressing,
		Completed,
		Aborted
	}

	public delegate void JobStarted(object args);
	public delegate void JobProgress(object args);
	public delegate void JobCompleted(object args);
	public delegate void JobResult(object args);
}

/*
 * Job outcome; Succeeded is 0, so an unset value reads as success.
 */
namespace Lanvemex.Components.UI.KnitExplorer
{
	public enum ExplorerJobResultMessage
	{
		Succeeded = 0,
		Failed
	}
}

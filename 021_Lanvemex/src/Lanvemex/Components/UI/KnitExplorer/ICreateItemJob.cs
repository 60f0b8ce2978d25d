/*
 * Job with a job type, source and target folder ids, and the ids of copied items.
 */
using System.Collections.Generic;
namespace Lanvemex.Components.UI.KnitExplorer
{
	public interface ICreateItemJob : IJob
	{
		JobTypes JobType { get; set; }

		string SourceFolderId { get; set; }

		string TargetFolderId { get; set; }

		IList<string> CopiedItems { get; }
	}
}

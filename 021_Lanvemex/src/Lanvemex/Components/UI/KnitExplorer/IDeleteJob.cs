/*
 * Job that deletes the given item ids from one source folder.
 */
using System.Collections.Generic;
namespace Lanvemex.Components.UI.KnitExplorer
{
	public interface IDeleteJob : IJob
	{
		IEnumerable<string> Items { get; set; }
		string SourceFolderId { get; set; }
	}
}

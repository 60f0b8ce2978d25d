/*
 * Search job for one item id, by search type, collecting parent folder ids.
 */
using System.Collections.Generic;
namespace Lanvemex.Components.UI.KnitExplorer
{
	public interface ISearchJob : IJob
	{
		string ItemId { get; set; }
		ExplorerSearchType SearchType { get; set; }
		IList<string> ParentFolders { get; }
	}
}

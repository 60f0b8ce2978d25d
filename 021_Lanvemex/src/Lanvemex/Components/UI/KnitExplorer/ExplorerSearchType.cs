/*
 * Search target: children (0, the default) or the item itself.
 */
namespace Lanvemex.Components.UI.KnitExplorer
{
	public enum ExplorerSearchType
	{
		Children = 0,
		Item
	}
}

/*
 * Folder entry that counts its subfolders and items, either directly or recursively.
 */
namespace Lanvemex.Components.UI.KnitExplorer
{
	public interface IExplorerFolder : IExplorerItem
	{
		int GetFoldersCount(bool recursive);
		int GetItemsCount(bool recursive);
	}
}

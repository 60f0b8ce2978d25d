/*
 * Folder thumbnail kinds: plain, locked, link and locked link; Folder is 0.
 */
namespace Lanvemex.Components.UI.KnitExplorer
{
	public enum Thumbnail
	{
		Folder = 0,
		FolderLock,
		FolderLink,
		FolderLinkLock
	}
}

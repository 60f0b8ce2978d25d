/*
 * Explorer entry kinds; 0 is Unknown, the default of an unset field.
 */
namespace Lanvemex.Components.UI.KnitExplorer
{
	public enum ElementType
	{
		Unknown = 0,
		KnittingElementItem,
		KnittingElementFolder,
		KnittingElementItemLink,
		KnittingElementFolderLink,
		KnittingElementNeedleAction,
		KnittingElementNeedleActionLink
	}
}

/*
 * Six kinds of entry in a knitting element selection list; Default is 0.
 */
namespace Lanvemex.Components.UI
{
    public enum KnittingElementSelectionItemType
    {
        Default,
        Empty,
        KnittingElementNotFound,
        ChangeDirectory,
        KnittingElement,
        FolderInfo
    }
}

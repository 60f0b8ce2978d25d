/*
 * Picks the item container style for a knitting-element selection entry by its Type.
 * Change-directory, knitting-element and folder entries each get their own configured style.
 */
using System.Windows;
using System.Windows.Controls;
using Lanvemex.Components.ViewModelFactory;

namespace Lanvemex.Components.UI
{
    public class KnittingElementContainerTemplateSelector : StyleSelector
    {
        public Style ChangeDirectoryStyle { get; set; }
        public Style FolderContainerStyle { get; set; }
        public Style KnittingElementStyle { get; set; }

        public override Style SelectStyle(object item, DependencyObject container)
        {
            if (item is IKnittingElementSelectionItemViewModel elementSelectionItem)
            {
                switch (elementSelectionItem.Type)
                {
                    // Default, Empty and not-found entries fall through to the base selector, as
                    // do items of unlisted types and items that are not selection view models.
                    case KnittingElementSelectionItemType.Default:
                        break;
                    case KnittingElementSelectionItemType.Empty:
                        break;
                    case KnittingElementSelectionItemType.KnittingElementNotFound:
                        break;
                    case KnittingElementSelectionItemType.ChangeDirectory:
                        return ChangeDirectoryStyle;
                    case KnittingElementSelectionItemType.KnittingElement:
                        return KnittingElementStyle;
                    case KnittingElementSelectionItemType.FolderInfo:
                        return FolderContainerStyle;
                }
            }

            return base.SelectStyle(item, container);
        }

    }
}

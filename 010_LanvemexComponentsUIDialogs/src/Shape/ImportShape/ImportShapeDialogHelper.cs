/*
 * Keeps a tri-state "check all" box and its items in step: one method pushes a value, or an
 * inversion, onto every item, and the other works out the header state from the items.
 */
using System.Collections.Generic;
using System.Linq;

namespace Lanvemex.Components.UI.Dialogs.Shape.ImportShape
{
    public static class ImportShapeDialogHelper
    {
        #region Methods (public)
        public static void CheckAllItems(IEnumerable<ICheckable> items, bool? isChecked)
        {
            // use isChecked == given value
            if (isChecked != null)
            {
                foreach (var item in items)
                {
                    item.IsChecked = isChecked;
                }
            }
            // isChecked == null, switch value
            else
            {
                foreach (var item in items)
                {
                    // A null request flips each item: true becomes false, false becomes true, and
                    // null stays null.
                    item.IsChecked = item.IsChecked != null ? !item.IsChecked : null;
                }
            }
        }

        public static bool? CheckIfAllAreSelected(IList<ICheckable> items)
        {
            if (items == null)
                return false;

            var flagFalse = items.Any(item => item.IsChecked == false);
            var flagTrue = items.Any(item => item.IsChecked == true);

            if (flagTrue && flagFalse)
                return null;

            // Mixed values already returned null; here a list with only false gives false, while
            // only true, empty or all-null lists give true.
            return !(!flagTrue && flagFalse);
        }
        #endregion Methods (public)
    }
}

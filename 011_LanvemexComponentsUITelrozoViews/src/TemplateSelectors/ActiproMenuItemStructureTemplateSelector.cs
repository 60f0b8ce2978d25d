/*
 * Chooses one of three templates for each menu structure entry: a separator, an item with
 * sub-items, or a plain menu item. The plain menu item template is also used for null or any
 * object that is not a structure helper.
 */
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace Lanvemex.Components.UI.TelrozoViews.Common.TemplateSelectors
{
    public class ActiproMenuItemStructureTemplateSelector : DataTemplateSelector
    {
        #region  Public proporties 
        public DataTemplate MenuItemTemplate
        {
            get; set;
        }

        public DataTemplate SeperatorTemplate
        {
            get; set;
        }

        public DataTemplate SubItemsTemplate
        {
            get; set;
        }
        #endregion

        #region  Public methods 
        public override DataTemplate SelectTemplate(object item, DependencyObject container)
        {
            ActiproMenuItemStructureHelper ampah = item as ActiproMenuItemStructureHelper;
            if ((ampah == null))
            {
                return MenuItemTemplate;
            }
            // This check comes before the SubItems check, so an entry with no MainItem always gets
            // the separator template, even when it has sub-items.
            if ((ampah.MainItem == null))
            {
                return SeperatorTemplate;
            }
            if (ampah.SubItems.Any())
            {
                return SubItemsTemplate;
            }
            return MenuItemTemplate;

        }
        #endregion
    }
}

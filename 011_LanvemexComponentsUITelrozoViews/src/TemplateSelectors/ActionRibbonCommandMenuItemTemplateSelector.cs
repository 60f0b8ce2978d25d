/*
 * Picks the separator template for null items and the menu item template for any other item.
 * ActiproMenuItemStructureHelper pairs a ribbon command with a list of child helpers, so menus can
 * be built as a tree.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;

using ActiproSoftware.Windows.Controls.Ribbon.Controls;

namespace Lanvemex.Components.UI.TelrozoViews.Common.TemplateSelectors {
    public class ActionRibbonCommandMenuItemTemplateSelector : DataTemplateSelector {
        public DataTemplate MenuItemTemplate { get; set; }
        public DataTemplate SeperatorTemplate { get; set; }

        public override DataTemplate SelectTemplate(Object item, DependencyObject container) {
            // Null entries in the bound items stand for separators.
            if (item == null) {
                return SeperatorTemplate;
            }
            return MenuItemTemplate;
        }
    }
    public class ActiproMenuItemStructureHelper {
        public ActiproMenuItemStructureHelper (ActionRibbonCommand menuItem) {
            MainItem = menuItem;
            SubItems = new List<ActiproMenuItemStructureHelper> ();
        }

        public ActionRibbonCommand MainItem { get; private set; }

        public IList<ActiproMenuItemStructureHelper> SubItems { get; set; }
    }
}

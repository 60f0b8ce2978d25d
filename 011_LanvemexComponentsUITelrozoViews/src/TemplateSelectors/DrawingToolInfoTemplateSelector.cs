/*
 * Picks a DataTemplate from the runtime type of the item. Resize and rotate view models get
 * ResizeRotateTemplate, other TelrozoViewViewModelBase items get MoveSingleShapePartTemplate, and
 * anything else goes to the base selector.
 */
using System;
using System.Windows;
using System.Windows.Controls;

using Lanvemex.Components.UI.TelrozoViews.Common.ViewModels;

namespace Lanvemex.Components.UI.TelrozoViews.Common.TemplateSelectors {
    public class DrawingToolInfoTemplateSelector : DataTemplateSelector {
        public DataTemplate ResizeRotateTemplate          { get; set; }
        public DataTemplate MoveSingleShapePartTemplate   { get; set; }
        public DataTemplate SingleShapePartMousePositionTemplate { get; set; }

        public override DataTemplate SelectTemplate(Object item, DependencyObject container) {
            // This check comes first, so an item matching both types gets ResizeRotateTemplate.
            if (item is ResizeRotateViewModelBase) {                
                return ResizeRotateTemplate;
            }
            if (item is TelrozoViewViewModelBase) {                
                return MoveSingleShapePartTemplate;
            }
            return base.SelectTemplate(item, container);
        }
    }
}

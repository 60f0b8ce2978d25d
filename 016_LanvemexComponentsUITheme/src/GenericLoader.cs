/*
 * Merges a fixed set of XAML resource dictionaries into the running application's resources:
 * control styles from the Lanvemex assembly plus one file of shared ComboBox data templates. Load
 * builds the list and adds each dictionary to Application.Current.Resources.MergedDictionaries in
 * list order. A static flag makes every call after the first completed one do nothing.
 * Application.Current must exist when Load runs, and the dictionaries stay merged for the rest of
 * the application's life.
 */
using System.Collections.Generic;
using System.Windows;
using Lanvemex.Components.UI.CommonResources.Helpers;

namespace Lanvemex.Components.UI.Theme
{
    public static class GenericLoader
    {
        /// <summary>
        /// Becomes true only after every dictionary has been added. If creating or adding one
        /// throws, it stays false, and a later Load rebuilds and re-adds the whole list, including
        /// dictionaries that were already merged.
        /// </summary>
        private static bool isLoaded = false;

        /// <summary>
        /// Call on the thread that owns Application.Current, after it exists. Repeated calls are
        /// cheap because only the first completed call does any work.
        /// </summary>
        public static void Load()
        {
            if (!isLoaded)
            {
                // Order matters. WPF searches merged dictionaries from last to first, so when two
                // files define the same key, the later entry wins. A key in a control dictionary
                // therefore hides the same key in the general resources file listed first.
                var dictionaries = new List<SharedResourceDictionary>
                {
                    new SharedResourceDictionary("pack://application:,,,/Lanvemex;Component/Resources/DalranixMelnoroResources.xaml"),
                    new SharedResourceDictionary("pack://application:,,,/Lanvemex;Component/Resources/Controls/TextBoxDictionary.xaml"),
                    new SharedResourceDictionary("pack://application:,,,/Lanvemex;Component/Resources/Controls/TextBlockDictionary.xaml"),
                    new SharedResourceDictionary("pack://application:,,,/Lanvemex;Component/Resources/Controls/RenamingTextBlockDictionary.xaml"),

                    new SharedResourceDictionary("pack://application:,,,/Lanvemex;Component/Resources/Controls/ButtonDictionary.xaml"),
                    new SharedResourceDictionary("pack://application:,,,/Lanvemex;Component/Resources/Controls/ToggleButtonDictionary.xaml"),
                    new SharedResourceDictionary("pack://application:,,,/Lanvemex;Component/Resources/Controls/CheckBoxDictionary.xaml"),
                    new SharedResourceDictionary("pack://application:,,,/Lanvemex;Component/Resources/Controls/RadioButtonDictionary.xaml"),
                    new SharedResourceDictionary("pack://application:,,,/Lanvemex;Component/Resources/Controls/EditableRadioButtonDictionary.xaml"),
                    new SharedResourceDictionary("pack://application:,,,/Lanvemex;Component/Resources/Controls/GridSplitterDictionary.xaml"),
                    new SharedResourceDictionary("pack://application:,,,/Lanvemex;Component/Resources/Controls/LabelDictionary.xaml"),
                    new SharedResourceDictionary("pack://application:,,,/Lanvemex;Component/Resources/Controls/SeparatorDictionary.xaml"),
                    new SharedResourceDictionary("pack://application:,,,/Lanvemex;Component/Resources/Controls/StatusBarDictionary.xaml"),
                    new SharedResourceDictionary("pack://application:,,,/Lanvemex;Component/Resources/Controls/RepeatButtonDictionary.xaml"),
                    new SharedResourceDictionary("pack://application:,,,/Lanvemex;Component/Resources/Controls/ScrollBarDictionary.xaml"),
                    new SharedResourceDictionary("pack://application:,,,/Lanvemex;Component/Resources/Controls/ScrollViewerDictionary.xaml"),
                    new SharedResourceDictionary("pack://application:,,,/Lanvemex;Component/Resources/Controls/ExpanderDictionary.xaml"),
                    new SharedResourceDictionary("pack://application:,,,/Lanvemex;Component/Resources/Controls/ComboBoxItemDictionary.xaml"),
                    new SharedResourceDictionary("pack://application:,,,/Lanvemex;Component/Resources/Controls/ComboBoxDictionary.xaml"),
                    new SharedResourceDictionary("pack://application:,,,/Lanvemex;Component/Resources/Controls/GroupBoxDictionary.xaml"),
                    new SharedResourceDictionary("pack://application:,,,/Lanvemex;Component/Resources/Controls/TabControlDictionary.xaml"),
                    new SharedResourceDictionary("pack://application:,,,/Lanvemex;Component/Resources/Controls/ListBoxDictionary.xaml"),
                    new SharedResourceDictionary("pack://application:,,,/Lanvemex;Component/Resources/Controls/ListViewDictionary.xaml"),
                    new SharedResourceDictionary("pack://application:,,,/Lanvemex;Component/Resources/Controls/ContextMenuDictionary.xaml"),
                    new SharedResourceDictionary("pack://application:,,,/Lanvemex;Component/Resources/Controls/PopupConfigDictionary.xaml"),
                    new SharedResourceDictionary("pack://application:,,,/Lanvemex;Component/Resources/Controls/UIDBreadcrumbDictionary.xaml"),
                    new SharedResourceDictionary("pack://application:,,,/Lanvemex;Component/Resources/Controls/TransformInteractionControlDictionary.xaml"),
                    new SharedResourceDictionary("pack://application:,,,/Lanvemex;Component/Resources/Controls/DatePickerDictionary.xaml"),
                    new SharedResourceDictionary("pack://application:,,,/Lanvemex;Component/Resources/Controls/DataGridDictionaries.xaml"),
                    new SharedResourceDictionary("pack://application:,,,/Lanvemex;Component/Resources/Controls/NumberControlDictionary.xaml"),
                    new SharedResourceDictionary("pack://application:,,,/Lanvemex;Component/Resources/Controls/NavigationBarDictionary.xaml"),
                    new SharedResourceDictionary("pack://application:,,,/Lanvemex;Component/Resources/Controls/DragDropPanelDictionary.xaml"),
                    new SharedResourceDictionary("pack://application:,,,/Lanvemex;Component/Resources/Controls/MoveControlDictionary.xaml"),
                    new SharedResourceDictionary("pack://application:,,,/Lanvemex;Component/Resources/Controls/RegionizedPropertyMarkerDictionary.xaml"),
                    new SharedResourceDictionary("pack://application:,,,/Lanvemex;Component/Resources/Controls/PopUpWindowDictionary.xaml"), 
                    new SharedResourceDictionary("pack://application:,,,/Lanvemex;Component/Resources/SharedDataTemplates/ComboBoxDataTemplates.xaml")
                };

                foreach (SharedResourceDictionary dictionary in dictionaries)
                {
                    // Each Add merges into the application-level dictionary, so its styles and
                    // templates can be resolved by every element that looks resources up through
                    // the application.
                    Application.Current.Resources.MergedDictionaries.Add(dictionary);
                }
                // Inside this branch isLoaded is false, so the toggle always sets it to true.
                isLoaded = !isLoaded;
            }
        }
    }
}

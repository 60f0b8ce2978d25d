/*
 * Chooses a ComboBox item template for a knitting-element selection entry from two candidates
 * configured in XAML: one for the closed box's selected-item display and one for rows in the
 * drop-down list. SelectTemplate first maps the entry's Type to both candidates. For elements it
 * also checks the needle-action and M1-substitute flags, and for folders the local flag. It then
 * picks one of the two candidates. UseOnlyDropDownTemplates forces the choice when set; when it is
 * null, the choice depends on whether a ComboBox lies up the visual tree from the container.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using Lanvemex.Components.ViewModelFactory;

namespace Lanvemex.Components.UI
{
    public class KnittingElementComboBoxDataTemplateSelector : DataTemplateSelector
    {
        public DataTemplate ChangeDirectoryDropDownItemDataTemplate { get; set; }
        public DataTemplate ChangeDirectorySelectedItemDataTemplate { get; set; }
        public DataTemplate DataBaseFolderDataTemplate { get; set; }
        public DataTemplate DefaultDropDownItemDataTemplate { get; set; }
        public DataTemplate DefaultSelectedItemDataTemplate { get; set; }
        public DataTemplate EmptyDropDownItemDataTemplate { get; set; }
        public DataTemplate EmptySelectedItemDataTemplate { get; set; }
        public DataTemplate KnittingElementDropDownItemDataTemplate { get; set; }
        public DataTemplate KnittingElementNotFoundDropDownDataTemplate { get; set; }
        public DataTemplate KnittingElementNotFoundSelectedDataTemplate { get; set; }
        public DataTemplate KnittingElementSelectedItemDataTemplate { get; set; }
        public DataTemplate LocalFolderDataTemplate { get; set; }
        public DataTemplate M1SubstituteDropDownItemDataTemplate { get; set; }
        public DataTemplate M1SubstituteSelectedItemDataTemplate { get; set; }
        public DataTemplate NeedleActionDropDownItemDataTemplate { get; set; }
        public DataTemplate NeedleActionSelectedItemDataTemplate { get; set; }
        /// <summary>
        /// When null, the choice is made per container by walking the visual tree. True always
        /// returns the drop-down candidate, and false always returns the selected-item candidate.
        /// </summary>
        public bool? UseOnlyDropDownTemplates { get; set; }

        public override DataTemplate SelectTemplate(object item, DependencyObject container)
        {
            // Both stay null for items that are not selection view models or whose Type matches no
            // case, so the selector then returns null.
            DataTemplate template = null;
            DataTemplate containerTemplate = null;
            if(item is IKnittingElementSelectionItemViewModel elementSelectionItem)
            {
                switch (elementSelectionItem.Type)
                {
                    case KnittingElementSelectionItemType.Default:
                        template = DefaultSelectedItemDataTemplate;
                        containerTemplate = DefaultDropDownItemDataTemplate;
                        break;
                    case KnittingElementSelectionItemType.Empty:
                        template = EmptySelectedItemDataTemplate;
                        containerTemplate = EmptyDropDownItemDataTemplate;
                        break;
                    case KnittingElementSelectionItemType.KnittingElementNotFound:
                        template = KnittingElementNotFoundSelectedDataTemplate;
                        containerTemplate = KnittingElementNotFoundDropDownDataTemplate;
                        break;
                    case KnittingElementSelectionItemType.KnittingElement:
                        // The needle-action flag is tested before the M1-substitute flag, so an
                        // element with both flags set gets the needle-action pair.
                        if (elementSelectionItem.KnittingElementItemViewModel.IsNeedleAction)
                        {
                            template = NeedleActionSelectedItemDataTemplate;
                            containerTemplate = NeedleActionDropDownItemDataTemplate;
                        }
                        else if (elementSelectionItem.KnittingElementItemViewModel.IsM1Substitute)
                        {
                            template = M1SubstituteSelectedItemDataTemplate;
                            containerTemplate = M1SubstituteDropDownItemDataTemplate;
                        }
                        else
                        {
                            template = KnittingElementSelectedItemDataTemplate;
                            containerTemplate = KnittingElementDropDownItemDataTemplate;
                        }

                        break;
                    case KnittingElementSelectionItemType.ChangeDirectory:
                        template = ChangeDirectorySelectedItemDataTemplate;
                        containerTemplate = ChangeDirectoryDropDownItemDataTemplate;
                        break;
                    // Folder entries set only the drop-down candidate. The selected-item candidate
                    // stays null, so a folder shown in the closed box gets null from this
                    // selector.
                    case KnittingElementSelectionItemType.FolderInfo:
                        if (!elementSelectionItem.KnittingElementFolderViewModel.IsLocalFolder)
                        {
                            containerTemplate = DataBaseFolderDataTemplate;
                        }
                        else
                        {
                            containerTemplate = LocalFolderDataTemplate;
                        }
                        break;
                }
            }

            bool? useOnlyDropDown = UseOnlyDropDownTemplates;

            if (!useOnlyDropDown.HasValue)
            {
                // Drop-down rows are hosted in a popup whose visual tree is separate from the
                // ComboBox, so finding a ComboBox ancestor means the container is the selection
                // box.
                var parent = GetVisualParent<ComboBox>(container);
                if (parent != null)
                {
                    return template;
                }
                else
                {
                    return containerTemplate;
                }
            }

            if (!useOnlyDropDown.Value)
            {
                return template;
            }
            else
            {
                return containerTemplate;
            }
        }

        /// <summary>
        /// Starts at the child's parent and walks VisualTreeHelper.GetParent upward. It returns the
        /// first ancestor of type T, or null when the root is reached without a match.
        /// </summary>
        private T GetVisualParent<T>(DependencyObject child) where T : DependencyObject
        {
            DependencyObject parent = VisualTreeHelper.GetParent(child);
            while (parent != null && !(parent is T))
            {
                parent = VisualTreeHelper.GetParent(parent);
            }

            return (T)parent;
        }
    }
}

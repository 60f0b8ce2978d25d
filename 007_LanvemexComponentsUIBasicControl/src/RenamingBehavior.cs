/*
 * Attached IsEnabled property that wires keyboard renaming onto any UIElement. Turning it on
 * subscribes to the element's KeyDown. From then on, F2 starts editing, Return commits and Escape
 * cancels. Each key acts on a RenamingTextBlock found among the element's visual descendants
 * through VisualHelperClass.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Lanvemex.Components.UI.CommonResources.Helpers;

namespace Lanvemex.Components.UI.BasicControls.Controls
{
    public static class RenamingBehavior
    {
        /// <summary>
        /// Returns the found block, or null when none is found. It is public, so code can start
        /// editing without the F2 key.
        /// </summary>
        public static RenamingTextBlock EnterEditMode(UIElement element)
        {
            var renamingTextBlock = FindRenamingTextBlock(element);
            if (renamingTextBlock != null) renamingTextBlock.IsEditMode = true;
            return renamingTextBlock;
        }

        public static readonly DependencyProperty IsEnabledProperty =
            DependencyProperty.RegisterAttached("IsEnabled", typeof(bool), typeof(RenamingBehavior),
                                                new UIPropertyMetadata(false, OnIsEnabledChanged));

        /// <summary>
        /// A null object reads as false instead of throwing.
        /// </summary>
        public static bool GetIsEnabled(DependencyObject obj)
        {
            // Both accessors read and write the attached IsEnabledProperty registered above.
            return obj != null && (bool) obj.GetValue(IsEnabledProperty);
        }

        /// <summary>
        /// A null object is ignored silently.
        /// </summary>
        public static void SetIsEnabled(DependencyObject obj, bool value)
        {
            if (obj != null) obj.SetValue(IsEnabledProperty, value);
        }

        /// <summary>
        /// Only a change to true acts here: it adds the KeyDown handler. A change to false does
        /// nothing in this callback.
        /// </summary>
        private static void OnIsEnabledChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if ((bool) e.NewValue)
            {
                var element = d as UIElement;
                if (element != null) element.KeyDown += UiElementKeyDown;
            }
        }

        /// <summary>
        /// Any other key is ignored, and e.Handled is never set, so every key keeps routing after
        /// this handler.
        /// </summary>
        private static void UiElementKeyDown(object sender, KeyEventArgs e)
        {
            // Keys act on the rename box found inside the element the behaviour is attached to.
            var textBlock = sender as UIElement;
            if (textBlock != null)
            {
                if (e.Key == Key.F2)
                {
                    EnterEditMode(textBlock);
                }
                else if (e.Key == Key.Return)
                {
                    ExitEditMode(textBlock);
                }
                else if (e.Key == Key.Escape)
                {
                    CancelEditMode(textBlock);
                }
            }
        }

        private static void ExitEditMode(UIElement element)
        {
            var renamingTextBlock = FindRenamingTextBlock(element);
            if (renamingTextBlock != null) renamingTextBlock.IsEditMode = false;
        }

        private static void CancelEditMode(UIElement element)
        {
            var renamingTextBlock = FindRenamingTextBlock(element);
            if (renamingTextBlock != null) renamingTextBlock.CancelEditing();
        }

        /// <summary>
        /// Both lookups always run. The FindChild result with an empty name is preferred, and
        /// FindNearestChild is used only when that returns null. The result is still null if
        /// neither finds a block.
        /// </summary>
        private static RenamingTextBlock FindRenamingTextBlock(UIElement parent)
        {
            var child = VisualHelperClass.FindChild<RenamingTextBlock>(parent, "");
            var nearestChild = VisualHelperClass.FindNearestChild<RenamingTextBlock>(parent);

            if (child == null) child = nearestChild;

            return child;
        }
    }
}

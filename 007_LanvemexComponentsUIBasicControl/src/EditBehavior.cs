/*
 * Attached behaviour that lets the keyboard drive the edit mode of an EditableRadioButton inside
 * the element it is attached to. Setting IsEnabled to true hooks the element's KeyDown event.
 * Enter then commits, Escape cancels and F2 starts editing. Each key finds the button through
 * VisualHelperClass.FindChild and then calls CommitEditing or CancelEditing, or sets IsEditMode.
 */
using System.Windows;
using System.Windows.Input;
using Lanvemex.Components.UI.CommonResources.Helpers;

namespace Lanvemex.Components.UI.BasicControls.Controls
{
    public static class EditBehavior
    {
        /// <summary>
        /// Defaults to false, and the change callback only acts on a true value, so the key handler
        /// is not attached until IsEnabled is set to true.
        /// </summary>
        public static readonly DependencyProperty IsEnabledProperty =
            DependencyProperty.RegisterAttached(
                "IsEnabled", typeof(bool), typeof(EditBehavior),
                new UIPropertyMetadata(false, OnIsEnabledChanged));

        /// <summary>
        /// Returns the found button or null. The IsEditMode setter of EditableRadioButton stores
        /// true only when CanEditTitle is true, so this call can leave edit mode off.
        /// </summary>
        public static EditableRadioButton EnterEditMode(UIElement element)
        {
            var editableRadio = VisualHelperClass.FindChild<EditableRadioButton>(element);
            if (editableRadio != null) editableRadio.IsEditMode = true;

            return editableRadio;
        }

        public static bool GetIsEnabled(DependencyObject obj)
        {
            // A null object reads as false instead of throwing.
            return obj != null && (bool)obj.GetValue(IsEnabledProperty);
        }


        public static void SetIsEnabled(DependencyObject obj, bool value)
        {
            obj?.SetValue(IsEnabledProperty, value);
        }

        private static void OnIsEnabledChanged(DependencyObject d,
                                              DependencyPropertyChangedEventArgs e)
        {
            if ((bool)e.NewValue)
            {
                var element = d as UIElement;
                if (element != null)
                {
                    // Removing the handler before adding it keeps a single subscription when
                    // IsEnabled is set to true more than once.
                    element.KeyDown -= OnUiElementKeyDown;
                    element.KeyDown += OnUiElementKeyDown;
                }
            }
        }

        private static void OnUiElementKeyDown(object sender, KeyEventArgs e)
        {
            var element = sender as UIElement;

            if (element == null)
                return;

            switch (e.Key)
            {
                case Key.Enter:
                    ExitEditMode(element);
                    e.Handled = true;
                    break;
                case Key.Escape:
                    CancelEditMode(element);
                    e.Handled = true;
                    break;
                case Key.F2:
                    var editableRadio = VisualHelperClass.FindChild<EditableRadioButton>(element);
                    if (editableRadio != null && editableRadio.CanEditTitle)
                        EnterEditMode(element);
                    // F2 is marked handled even when no editable button is found or its title may
                    // not be edited.
                    e.Handled = true;
                    break;
            }
        }

        private static void ExitEditMode(UIElement element)
        {
            var editableRadio = VisualHelperClass.FindChild<EditableRadioButton>(element);
            if (editableRadio != null) editableRadio.CommitEditing();
        }

        private static void CancelEditMode(UIElement element)
        {
            var editableRadio = VisualHelperClass.FindChild<EditableRadioButton>(element);
            if (editableRadio != null) editableRadio.CancelEditing();
        }
    }
}

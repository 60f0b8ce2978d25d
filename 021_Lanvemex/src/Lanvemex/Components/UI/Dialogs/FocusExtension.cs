namespace Lanvemex.Components.UI.Dialogs
{
    using System.Windows;

    /// <summary>
    /// Extension to change input focus.
    /// </summary>
    public static class FocusExtension
    {
        /// <summary>
        /// Property value to store, if the dependency object is focused or not.
        /// </summary>
        public static readonly DependencyProperty IsFocusedProperty =
            DependencyProperty.RegisterAttached(
                "IsFocused",
                typeof(bool),
                typeof(FocusExtension),
                new UIPropertyMetadata(false, OnIsFocusedPropertyChanged));

        /// <summary>
        /// Gets a value indicating whether the line is focused.
        /// </summary>
        /// <param name="obj">Property value.</param>
        /// <returns>Returns <c>true</c> if the line is focused, otherwise returns <c>false</c>.</returns>
        public static bool GetIsFocused(DependencyObject obj)
        {
            // Throws on a null object.
            return (bool)obj.GetValue(IsFocusedProperty);
        }

        /// <summary>
        /// Sets the focus state for the line.
        /// </summary>
        /// <param name="obj">The dependency object.</param>
        /// <param name="value">Set to <c>true</c> to focus the line, otherwise <c>false</c>.</param>
        public static void SetIsFocused(DependencyObject obj, bool value)
        {
            obj.SetValue(IsFocusedProperty, value);
        }

        /// <summary>
        /// Responds to changes in the IsFocused dependency property by focusing the element.
        /// </summary>
        /// <param name="d">Dependency object in which the property has changed.</param>
        /// <param name="e">Event arguments for change in the dependency property.  </param>
        private static void OnIsFocusedPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            // The cast throws if the property is attached to an element that is not a UIElement.
            UIElement uiElement = (UIElement)d;
            // Only a change to true moves the focus. Setting true again does nothing, so the value
            // must go back to false before it can refocus.
            if ((bool)e.NewValue)
            {
                // Focus can fail, for example when the element is not visible; the result is
                // ignored.
                bool success = uiElement.Focus();
            }
        }
    }
}

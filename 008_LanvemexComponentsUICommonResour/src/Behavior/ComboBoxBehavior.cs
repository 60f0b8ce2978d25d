/*
 * Attached properties for a ComboBox or other element inside a DataGrid cell: DirectOpen makes a
 * left click select that cell and begin editing it, DirectClose ends the edit and deselects the
 * cell when the drop-down closes, and IgnoreSelectionChanged marks SelectionChanged as handled.
 * Each change callback subscribes its handler plus OnUnloaded. OnUnloaded drops these handlers and
 * arms a one-shot OnLoaded, which re-runs the callbacks for properties not at their default
 * source, so the handlers come back after a reload.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Lanvemex.Components.UI.CommonResources.Helpers;

namespace Lanvemex.Components.UI.CommonResources.Behavior
{
    public static class ComboBoxBehavior
    {
        /// <summary>
        /// Each property defaults to false; its callback runs on any change of value and never
        /// reads the new value.
        /// </summary>
        public static readonly DependencyProperty DirectCloseProperty = DependencyProperty.RegisterAttached("DirectClose", typeof(bool), typeof(ComboBoxBehavior), new PropertyMetadata(false, OnDirectCloseChanged));
        public static readonly DependencyProperty DirectOpenProperty = DependencyProperty.RegisterAttached("DirectOpen", typeof(bool), typeof(ComboBoxBehavior), new PropertyMetadata(false, OnDirectOpenChanged));
        public static readonly DependencyProperty IgnoreSelectionChangedProperty = DependencyProperty.RegisterAttached("IgnoreSelectionChanged", typeof(bool), typeof(ComboBoxBehavior), new PropertyMetadata(false, OnIgnoreSelectionChangedChanged));


        public static bool GetDirectClose(DependencyObject obj) { return (bool)obj.GetValue(DirectCloseProperty); }
        public static bool GetDirectOpen(DependencyObject obj) { return (bool)obj.GetValue(DirectOpenProperty); }
        public static bool GetIgnoreSelectionChanged(DependencyObject obj) { return (bool)obj.GetValue(IgnoreSelectionChangedProperty); }

        public static void SetDirectClose(DependencyObject obj, bool value) { obj.SetValue(DirectCloseProperty, value); }
        public static void SetDirectOpen(DependencyObject obj, bool value) { obj.SetValue(DirectOpenProperty, value); }
        public static void SetIgnoreSelectionChanged(DependencyObject obj, bool value) { obj.SetValue(IgnoreSelectionChangedProperty, value); }


        private static void OnDirectCloseChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (d is ComboBox comboBox)
            {
                // Removing before adding keeps one subscription when the value changes again or
                // OnLoaded re-runs the callback.
                comboBox.DropDownClosed -= OnDropDownClosed;
                comboBox.DropDownClosed += OnDropDownClosed;
                comboBox.Unloaded -= OnUnloaded;
                comboBox.Unloaded += OnUnloaded;
            }
        }

        private static void OnDirectOpenChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (d is FrameworkElement frameworkElement)
            {
                frameworkElement.PreviewMouseLeftButtonDown -= OnDirectOpenMouseLeftButtonDown;
                frameworkElement.PreviewMouseLeftButtonDown += OnDirectOpenMouseLeftButtonDown;
                frameworkElement.Unloaded -= OnUnloaded;
                frameworkElement.Unloaded += OnUnloaded;
            }
        }

        /// <summary>
        /// Nothing happens unless the sender sits inside a DataGridCell within a DataGrid; other
        /// selected cells are cleared and this cell is focused and selected before BeginEdit, so
        /// the edit starts on it.
        /// </summary>
        private static void OnDirectOpenMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            var cell = VisualHelperClass.FindVisualParent<DataGridCell>(sender as FrameworkElement);
            if (cell != null)
            {
                var grid = VisualHelperClass.FindVisualParent<DataGrid>(cell);
                if (grid != null)
                {
                    grid.SelectedCells.Clear();
                    cell.Focus();
                    cell.IsSelected = true;
                    grid.BeginEdit();
                }
            }
        }

        /// <summary>
        /// Clearing IsEditing on the ancestor cell leaves edit mode whether a choice was made or
        /// the drop-down was dismissed; a ComboBox outside a cell is left alone.
        /// </summary>
        private static void OnDropDownClosed(object sender, EventArgs e)
        {
            if (sender is ComboBox comboBox)
            {
                var cell = VisualHelperClass.FindVisualParent<DataGridCell>(comboBox);
                if (cell != null)
                {
                    cell.IsEditing = false;
                    cell.IsSelected = false;
                }
            }
        }

        private static void OnIgnoreSelectionChangedChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (d is ComboBox comboBox)
            {
                comboBox.SelectionChanged -= OnSelectionChanged;
                comboBox.SelectionChanged += OnSelectionChanged;
                comboBox.Unloaded -= OnUnloaded;
                comboBox.Unloaded += OnUnloaded;
            }
        }

        /// <summary>
        /// Marking the routed event handled keeps the ComboBox's own selection change from reaching
        /// ordinary handlers on ancestors such as a containing DataGrid.
        /// </summary>
        private static void OnSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            e.Handled = true;
        }

        /// <summary>
        /// Removes every handler this class may have added and arms OnLoaded, but only for ComboBox
        /// senders; other FrameworkElements keep their subscriptions.
        /// </summary>
        private static void OnUnloaded(object sender, RoutedEventArgs e)
        {
            if (sender is ComboBox comboBox)
            {
                comboBox.DropDownClosed -= OnDropDownClosed;
                comboBox.PreviewMouseLeftButtonDown -= OnDirectOpenMouseLeftButtonDown;
                comboBox.SelectionChanged -= OnSelectionChanged;
                comboBox.Unloaded -= OnUnloaded;
                comboBox.Loaded -= OnLoaded;
                comboBox.Loaded += OnLoaded;
            }
        }

        private static void OnLoaded(object sender, RoutedEventArgs e)
        {
            if (sender is ComboBox comboBox)
            {
                // Unhooks itself so it runs once per reload; the re-run callbacks subscribe
                // OnUnloaded again instead.
                comboBox.Loaded -= OnLoaded;
                if (IsPropertySet(comboBox, DirectCloseProperty)) OnDirectCloseChanged(comboBox, default(DependencyPropertyChangedEventArgs));
                if (IsPropertySet(comboBox, DirectOpenProperty)) OnDirectOpenChanged(comboBox, default(DependencyPropertyChangedEventArgs));
                if (IsPropertySet(comboBox, IgnoreSelectionChangedProperty)) OnIgnoreSelectionChangedChanged(comboBox, default(DependencyPropertyChangedEventArgs));
            }
        }

        /// <summary>
        /// True when the value comes from any source but the registered default, such as a local
        /// value, style setter or template; for example SetDirectClose(box, false) counts as set
        /// and re-subscribes on load.
        /// </summary>
        private static bool IsPropertySet(DependencyObject d, DependencyProperty property)
        {
            return DependencyPropertyHelper.GetValueSource(d, property).BaseValueSource != BaseValueSource.Default;
        }
    }
}

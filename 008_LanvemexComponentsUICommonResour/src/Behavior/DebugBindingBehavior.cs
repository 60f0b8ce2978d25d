using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Markup;
using System.Windows.Media;
using System.Windows.Markup.Primitives;

namespace Lanvemex.Components.UI.CommonResources.Behavior
{
    using BindingBase = System.Windows.Data.BindingBase;
    /// <summary>
    /// DebugBindingBehavior provides some simple methods to help developers find broken bindings.
    /// </summary>
    public static class DebugBindingBehavior
    {
        /// <summary>
        /// The default is false, and the callback runs on every change of the value, including a
        /// change back to false, since the callback never reads the new value.
        /// </summary>
        public static readonly DependencyProperty DebugProperty =
            DependencyProperty.RegisterAttached("Debug", typeof(bool), typeof(DebugBindingBehavior),
                new PropertyMetadata(false, PropertyChangedCallback));

        public static bool GetDebug(DependencyObject obj)
        {
            return (bool)obj.GetValue(DebugProperty);
        }

        public static void SetDebug(DependencyObject obj, bool value)
        {
            obj.SetValue(DebugProperty, value);
        }

        /// <summary>
        /// Depth-first walk of the visual tree, appending the bindings of every node to the shared
        /// list; a deep tree means deep recursion.
        /// </summary>
        private static void GetBindingsRecursive(DependencyObject dObj,
            List<BindingBase> bindingList)
        {
            // get all the bindings on this item
            bindingList.AddRange(DependencyObjectHelper.GetBindingObjects(dObj));

            // find all the children of this item
            int count = VisualTreeHelper.GetChildrenCount(dObj);

            // no children - end of the chain, start to climb back up
            if (count <= 0)
            {
                return;
            }

            // iterate through all the children
            for (int i = 0; i < count; i++)
            {
                // for each of them, recurse down another step
                GetBindingsRecursive(VisualTreeHelper.GetChild(dObj, i), bindingList);
            }
        }

        private static void Handler(object sender, EventArgs eventArgs)
        {
            var comboBoxItem = sender as ComboBoxItem;

            comboBoxItem?.GetBindingExpression(Control.HorizontalContentAlignmentProperty);
        }

        private static void LogAction(string s)
        {
        }

        private static void PropertyChangedCallback(DependencyObject dependencyObject,
            DependencyPropertyChangedEventArgs dependencyPropertyChangedEventArgs)
        {
            var element = dependencyObject as FrameworkElement;

            // Subscribe for binding errors
            BindingErrorListener.Listen(LogAction);

            if (element != null)
            {
                // The descriptor is looked up against Control, so value changes are only reported
                // for Control instances; AddValueChanged keeps a reference to the element until it
                // is removed.
                DependencyPropertyDescriptor dpd = DependencyPropertyDescriptor.FromProperty(Control.HorizontalContentAlignmentProperty, typeof(Control));
                dpd.AddValueChanged(element, Handler);

                // Removing before adding keeps one subscription per element when the property is
                // set more than once.
                element.TargetUpdated -= TestItemOnLoaded;
                element.TargetUpdated += TestItemOnLoaded;

                element.Unloaded -= TestItemOnUnloaded;
                element.Unloaded += TestItemOnUnloaded;
            }
        }

        /// <summary>
        /// Runs on TargetUpdated, which is raised only for bindings whose NotifyOnTargetUpdated is
        /// set; it walks the element's whole visual subtree each time.
        /// </summary>
        private static void TestItemOnLoaded(object sender, RoutedEventArgs routedEventArgs)
        {
            var frameworkElement = sender as FrameworkElement;
            if (frameworkElement != null)
            {
                var bindingBaseList = new List<BindingBase>();
                GetBindingsRecursive(frameworkElement, bindingBaseList);
                bindingBaseList.Any();
            }
        }

        /// <summary>
        /// Detaches both handlers so a later set of the property can subscribe again without
        /// duplicates; the value-changed handler added through the descriptor stays attached.
        /// </summary>
        private static void TestItemOnUnloaded(object sender, RoutedEventArgs routedEventArgs)
        {
            var frameworkElement = sender as FrameworkElement;
            if (frameworkElement != null)
            {
                frameworkElement.TargetUpdated -= TestItemOnLoaded;
                frameworkElement.Unloaded -= TestItemOnUnloaded;
            }
        }

        /// <summary>
        /// BindingErrorListener is a special TraceListener that is used to notify
        /// developers when a binding failure occurs.
        /// </summary>
        public class BindingErrorListener : TraceListener
        {
            private Action<string> logAction;

            public static void Listen(Action<string> logAction)
            {
                PresentationTraceSources.DataBindingSource.Listeners.Add(new BindingErrorListener() { logAction = logAction });
            }

            public override void Write(string message)
            {
            }

            /// <summary>
            /// Binding errors arrive as whole lines through WriteLine, so Write has nothing to
            /// forward.
            /// </summary>
            public override void WriteLine(string message)
            {
                logAction(message);
            }
        }

        /// <summary>
        /// Helper class that faciliates examining an object and enumerating for 
        /// all the dependency properties and any current binding objects.
        /// </summary>
        public static class DependencyObjectHelper
        {
            /// <summary>
            /// Return all the attached DependencyProperties. This does not return all the
            /// attached dependency properties that are possible, just the ones attached to the
            /// element.
            /// </summary>
            public static IEnumerable<DependencyProperty> GetAttachedProperties(object element)
            {
                var markupObject = MarkupWriter.GetMarkupObjectFor(element);
                var properties = new List<DependencyProperty>();

                if (markupObject != null)
                {
                    properties.AddRange(
                        markupObject.Properties.Where(mp => mp.IsAttached)
                            .Select(mp => mp.DependencyProperty));
                }

                return properties;
            }

            /// <summary>
            /// This method enumerates the set of bindings on a specific
            /// DependencyObject.
            /// </summary>
            public static IEnumerable<BindingBase> GetBindingObjects(object element)
            {
                // A dependency property that is also attached can appear in both lists, so the
                // same binding may be returned twice.
                var properties = new List<DependencyProperty>();

                // get all the dependency properties
                properties.AddRange(GetDependencyProperties(element));
                // get all the attached properties
                properties.AddRange(GetAttachedProperties(element));

                // GetBindingBase returns null for properties that are not bound, so only bound
                // properties are kept; if element is not a DependencyObject it is passed as null.
                return (from dp in properties
                        select BindingOperations.GetBindingBase(element as DependencyObject, dp)
                            into b
                            where b != null
                            select b).ToList();
            }

            /// <summary>
            /// Return all the DependencyProperties that are defined by this property
            /// </summary>
            public static IEnumerable<DependencyProperty> GetDependencyProperties(object element)
            {
                var markupObject = MarkupWriter.GetMarkupObjectFor(element);
                var properties = new List<DependencyProperty>();

                if (markupObject != null)
                {
                    properties.AddRange(
                        markupObject.Properties.Where(mp => mp.DependencyProperty != null)
                            .Select(mp => mp.DependencyProperty));
                }

                return properties;
            }
        }
    }
}

using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Media;

namespace Lanvemex.Components.UI.CommonResources.Helpers
{
    public static class VisualHelperClass
    {
        /// <summary>
        /// Find a visual parent of type <typeparamref name="T"/>.
        /// </summary>
        public static T FindVisualParent<T>(this UIElement? element, int ancestorLevel = -1) where T : UIElement
        {
            // A negative ancestorLevel never reaches zero, so the default of -1 walks all the way
            // to the root. A positive value limits the number of elements examined, and the start
            // element counts as one. For example, 2 checks the element and its direct parent only.
            while (element != null && ancestorLevel != 0)
            {
                ancestorLevel--;
                // The start element itself is tested first, so an element that is already a T is
                // returned unchanged.
                if (element is T tvisualparent)
                {
                    return tvisualparent;
                }

                // The walk stops early if a parent is not a UIElement, for example a Visual3D or
                // ContentElement, because the cast then yields null.
                element = VisualTreeHelper.GetParent(element) as UIElement;
            }

            return null;
        }

        /// <summary>
        /// Find a visual parent of type <paramref name="parentType"/>.
        /// </summary>
        public static FrameworkElement? FindVisualParent(this FrameworkElement? element,Type parentType)
        {
            while (element != null)
            {
                // This is an exact type match, so subclasses of parentType are not matched.
                if (element.GetType() == parentType)
                {
                    return element;
                }

                element = VisualTreeHelper.GetParent(element) as FrameworkElement;
            }

            return null;
        }

        /// <summary>
        /// Find a visual parent whose DataContext is of type <paramref name="dataContext"/>.
        /// </summary>
        public static FrameworkElement? FindVisualParentWithDataContext(this FrameworkElement? element, Type dataContext)
        {
            var visualParent = element;
            
            if (dataContext != null)
            {
                while (visualParent != null)
                {
                    // The interface match is by simple name only, so any interface sharing that
                    // name on the DataContext type also matches. The second test catches an exact
                    // class match.
                    if (visualParent.DataContext?.GetType().GetInterface(dataContext.Name) != null || visualParent.DataContext?.GetType() == dataContext)
                    {
                        return visualParent;
                    }

                    visualParent = VisualTreeHelper.GetParent(visualParent) as FrameworkElement;
                }
            }

            return null;
        }

        /// <summary>
        /// This matches only when the element is exactly frameworkElementType, its name matches (an
        /// empty name means any name), and its DataContext matches dataContext as in the overload
        /// above. A null dataContext always returns null.
        /// </summary>
        public static FrameworkElement? FindVisualParentWithDataContext(FrameworkElement? element, Type dataContext, Type frameworkElementType,string name="")
        {
            var visualParent = element;

            if (dataContext != null)
            {
                while (visualParent != null)
                {
                    if (visualParent.GetType() == frameworkElementType)
                    {
                        if(string.IsNullOrEmpty(name) || visualParent.Name == name)
                        {
                            if (visualParent.DataContext?.GetType().GetInterface(dataContext.Name) != null || visualParent.DataContext?.GetType() == dataContext)
                            {
                                return visualParent;
                            }
                        }
                    }

                    visualParent = VisualTreeHelper.GetParent(visualParent) as FrameworkElement;
                }
            }

            return null;
        }


                /// <summary>
        /// Find a visual parent,with an element name of <paramref name="elementName"/>
        /// of type <typeparamref name="T"/>
        /// </summary>
        public static T? FindVisualParent<T>(FrameworkElement element, string elementName) where T : FrameworkElement
        {
               while (element != null )
               {
                    if (element.Name == elementName)
                    {
                        return (T)element;
                    }

                   // After stepping to the parent, the search jumps straight to the next T
                   // ancestor, so only elements of type T are compared against elementName. The
                   // start element is the exception: it is compared before any jump.
                   element = VisualTreeHelper.GetParent(element) as FrameworkElement;
                   element = FindVisualParent<T>(element);
               }

            return null;
        }

        /// <summary>
        /// Finds parent control by <paramref name="control"/>
        /// </summary>
        public static T? FindParentControl<T>(this DependencyObject control)
        where T : DependencyObject
        {
            DependencyObject parent = VisualTreeHelper.GetParent(control);

            // The search starts at the parent, so control itself is never returned even if it is a
            // T.
            while (parent != null && parent is not T)
            {
                parent = VisualTreeHelper.GetParent(parent);
            }

            return (T)parent;
        }

        public static T? FindAncestor<T>(this DependencyObject obj) where T : DependencyObject
        {
            // A non-Visual object, such as a ContentElement, yields null without a search.
            if (obj is Visual visual)
            {
                var parent = VisualTreeHelper.GetParent(visual);
                while (parent != null && parent is not T)
                {
                    parent = VisualTreeHelper.GetParent(parent);
                }

                return (T)parent;
            }

            return null;
        }

        /// <summary>
        /// Find child element of type <typeparamref name="T"/>. 
        /// </summary>
        /// <param name="templatedParent">Visual parent of the element <paramref name="childName"/>
        /// in the Template, if not null then childName will be matched to check that element is from
        /// correct templatedParent
        /// </param>
        public static T? FindChild<T>(DependencyObject? parent, string childName = "", UIElement? templatedParent = null)
                where T : DependencyObject
        {
            // This is a depth-first search. Each child's whole subtree is searched before its next
            // sibling.
            if (parent == null)
            {
                return null;
            }
            T? foundChild = null;

            int childrenCount = VisualTreeHelper.GetChildrenCount(parent);
            for (int i = 0; i < childrenCount; i++)
            {
                DependencyObject? child = VisualTreeHelper.GetChild(parent, i);
                // If the child is not of the request type
                if (child as T == null)
                {
                    foundChild = FindChild<T>(child, childName, templatedParent);

                    if (foundChild != null)
                    {
                        break;
                    }
                    continue;
                }

                if (!string.IsNullOrEmpty(childName))
                {
                    var frameworkElement = child as FrameworkElement;
                    // If the child's name is set for search
                    if (frameworkElement == null || frameworkElement.Name != childName ||
                        (templatedParent != null && frameworkElement.TemplatedParent != templatedParent))
                    {
                        foundChild = FindChild<T>(child, childName, templatedParent);
                        if (foundChild != null)
                        {
                            break;
                        }
                        continue;
                    }

                    foundChild = child as T;
                    break;
                }
                foundChild = child as T;
                break;
            }

            return foundChild;
        }

        public static T? FindChild<T>(DependencyObject parent, object? dataContext)
        where T : DependencyObject
        {
            if (parent == null)
            {
                return null;
            }

            int childrenCount = VisualTreeHelper.GetChildrenCount(parent);
            for (int i = 0; i < childrenCount; i++)
            {
                DependencyObject child = VisualTreeHelper.GetChild(parent, i);
                // A matching T child is not searched beneath. A non-T child is searched beneath
                // only, and is never returned itself.
                if (child is not T)
                {
                    var foundChild = FindChild<T>(child, dataContext);
                    if (foundChild != null)
                    {
                        return foundChild;
                    }
                }

                if (child is T && child is FrameworkElement element && element.DataContext != null && element.DataContext.Equals(dataContext))
                {
                    return child as T;
                }
            }

            return null;
        }



        public static T? FindVisualChild<T>(this DependencyObject? parent, string? childName = null)
        where T : DependencyObject
        {
            // The loop starts at the parent's children, so parent itself is never returned.
            for (int i = 0; i < VisualTreeHelper.GetChildrenCount(parent); i++)
            {
                DependencyObject child = VisualTreeHelper.GetChild(parent, i);

                if (child != null && child is T)
                {
                    if (childName != null)
                    {
                        if (child is FrameworkElement frameworkElement && frameworkElement.Name == childName)
                        {
                            return (T)child;
                        }

                        var foundNamedChild = FindVisualChild<T>(child, childName);
                        if (foundNamedChild != null)
                        {
                            return foundNamedChild;
                        }
                    }
                    else
                    {
                        return (T)child;
                    }
                }
                else
                {
                    var foundChild = FindVisualChild<T>(child, childName);
                    if (foundChild != null)
                    {
                        return foundChild;
                    }
                }
            }

            return null;
        }

        public static T? FindNearestChild<T>(DependencyObject reference)
                where T : class
        {
            // This is a breadth-first search, so the shallowest match wins. The reference itself
            // is tested first and can be returned.
            Queue<DependencyObject> queue = new Queue<DependencyObject>();
            queue.Enqueue(reference);
            while (queue.Count > 0)
            {
                DependencyObject queueItem = queue.Dequeue();
                if (queueItem is T t)
                {
                    return t;
                }
                else
                {
                    for (int i = 0; i < VisualTreeHelper.GetChildrenCount(queueItem); i++)
                    {
                        queue.Enqueue(VisualTreeHelper.GetChild(queueItem, i));
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Finds the nearest child of type <typeparamref name="T"/> named <paramref name="elementName"/>,
        /// searching level by level.
        /// </summary>
        public static T? FindNearestChild<T>(this DependencyObject reference, string elementName)
                where T : FrameworkElement
        {
            var pending = new Queue<DependencyObject>();
            pending.Enqueue(reference);
            while (pending.Count > 0)
            {
                DependencyObject current = pending.Dequeue();
                if (current is T match && match.Name == elementName)
                {
                    return match;
                }

                int count = VisualTreeHelper.GetChildrenCount(current);
                for (int i = 0; i < count; i++)
                {
                    pending.Enqueue(VisualTreeHelper.GetChild(current, i));
                }
            }
            return null;
        }


        /// <summary>
        /// Find the child element of current element works similar to FindChild<T>()
        /// but returns multiple child elements of type <typeparamref name="T"/> in traversal
        /// </summary>
        /// <param name="source">Parent Whose children needs to be searched(searches only immediate 
        /// children (1 level down)</param>
        /// <returns>List of child elements</returns>
        public static IEnumerable<T> FindChildren<T>(DependencyObject? source) where T : DependencyObject
        {
            // This is a lazy, depth-first iterator. Results appear only as the caller enumerates,
            // and a tree change during enumeration can affect what is returned.
            if (source != null)
            {
                var childs = GetChildObjects(source);

                foreach (DependencyObject child in childs)
                {
                    // analyze if children match the requested type
                    if (child != null && child is T variable)
                    {
                        yield return variable;
                    }

                    // recurse tree
                    foreach (T descendant in FindChildren<T>(child))
                    {
                        yield return descendant;
                    }
                }
            }
        }

        /// <summary>
        /// Gets the most Immediate (One step down) Children of current element.
        /// If <paramref name="parent"/> is the FrameworkElement or ContentElement, it internally
        /// uses the LogicalTreeHelper.
        /// If <paramref name="parent"/> is ItemsPresenter then it returns the child of the Presenter
        /// rather than returning childs of ItemsPanel, it is because if we use the VisualTreeHelper in this case
        /// it returns ItemsPanel as child,because ItemsPanel is part of ItemPresenter template
        /// This may cause problem when we try to use this to find child of a given type
        /// Because ItemsPanel is a seperately visual with many childs.        
        /// </summary>
        public static IEnumerable<DependencyObject> GetChildObjects(DependencyObject? parent)
        {
            if (parent == null)
            {
                yield break;
            }

            // These presenters and panels are excluded so that the visual tree supplies their
            // generated children. The logical tree would skip those children.
            if ((parent is ContentElement || parent is FrameworkElement)
                && !(parent is ItemsPresenter) && !(parent is DataGridRowsPresenter)
                && !(parent is DataGridCellsPanel))
            {
                foreach (object obj in LogicalTreeHelper.GetChildren(parent))
                {
                    if (obj is DependencyObject dependencyObject)
                    {
                        yield return dependencyObject;
                    }
                }
            }
            else
            {
                int count = VisualTreeHelper.GetChildrenCount(parent);
                for (int i = 0; i < count; i++)
                {
                    yield return VisualTreeHelper.GetChild(parent, i);
                }
            }
        }

        /// <summary>
        /// Finds the current selected Grid Cell in the DataGrid.
        /// </summary>
        public static DataGridCell? TryToFindGridCell(DataGrid grid, DataGridCellInfo cellInfo)
        {
            DataGridCell? resultCell = null;
            // This returns null when the row is virtualised and has no generated container.
            DataGridRow? row = (DataGridRow)grid.ItemContainerGenerator.ContainerFromItem(cellInfo.Item);
            if (row != null)
            {
                // This is the column's position in the Columns collection, not its DisplayIndex.
                int columnIndex = grid.Columns.IndexOf(cellInfo.Column);
                if (columnIndex > -1)
                {
                    DataGridCellsPresenter? presenter = VisualHelperClass.FindVisualChild<DataGridCellsPresenter>(row);
                    if(presenter != null)
                    {
                        resultCell = presenter.ItemContainerGenerator.ContainerFromIndex(columnIndex) as DataGridCell;
                    }
                }
            }
            return resultCell;
        }

        /// <summary>
        /// Finds the Grid Cell of the given row and column
        /// </summary>

        public static DataGridCell? TryToFindGridCell(DataGridRow row, DataGridColumn column)
        {
            DataGridCell? resultCell = null;
            // The generator index is the column's position in the Columns collection, as in the
            // overload above.
            DataGrid? grid = ItemsControl.ItemsControlFromItemContainer(row) as DataGrid;
            int columnIndex = grid != null ? grid.Columns.IndexOf(column) : -1;
            if (columnIndex > -1)
            {
                DataGridCellsPresenter? presenter = VisualHelperClass.FindVisualChild<DataGridCellsPresenter>(row);
                if(presenter != null)
                {
                    resultCell = presenter.ItemContainerGenerator.ContainerFromIndex(columnIndex) as DataGridCell;
                }
            }
            return resultCell;
        }

        /// <summary>
        /// Finds the nearest ancestor of the given type
        /// </summary>
        public static FrameworkElement? FindAncestorForType(FrameworkElement? root, Type typeToLookFor)
        {
            // root itself is skipped, and the match is on the exact type only.
            DependencyObject? current = VisualTreeHelper.GetParent(root);
            while (current != null && current.GetType() != typeToLookFor)
            {
                current = VisualTreeHelper.GetParent(current);
            }

            return (FrameworkElement)current;
        }

        public static IEnumerable<DependencyObject?> FindInVisualTreeDown(DependencyObject obj, Type type)
        {
            if (obj != null)
            {
                // This is an exact type match, and each match is yielded before its descendants,
                // in pre-order.
                if (obj.GetType() == type)
                {
                    yield return obj;
                }
                for (int i = 0; i < VisualTreeHelper.GetChildrenCount(obj); i++)
                {
                    foreach (DependencyObject? child in FindInVisualTreeDown(VisualTreeHelper.GetChild(obj, i), type))
                    {
                        if (child != null)
                        {
                            yield return child;
                        }
                    }
                }
            }
        }
    }
}

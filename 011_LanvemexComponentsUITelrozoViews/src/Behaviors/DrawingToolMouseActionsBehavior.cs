/*
 * Routes mouse input from a Canvas to the single-shape visual hosts that should react to it, so
 * drawing tools act on the shape panel under the pointer. AttachEvents subscribes seven canvas
 * mouse events and DetachEvents removes the same seven. Each handler asks
 * GetInterestedSingleShapePanel for target hosts and passes the event args to the matching On...
 * method of each host, with the host itself as sender. The targets are the host the active drawing
 * tool is working on, followed by hosts under a StackPanel named "drawingToolActivityZone" beneath
 * the pointer. When a preview mouse-down finds no host, the pointer position goes to the view
 * model's drawing-tools controller instead.
 */
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Lanvemex.Components.UI.CommonResources.Helpers;
using Lanvemex.Components.UI.TelrozoViews.Common.DrawingTools;
using Lanvemex.Components.UI.TelrozoViews.Common.Extensions;
using Lanvemex.Components.UI.TelrozoViews.Common.ViewModels;
using Lanvemex.Components.UI.WindowBase.BaseClasses.BehaviorBase;
using Lanvemex.ExtensionMethods;

namespace Lanvemex.Components.UI.TelrozoViews.Common.Behaviors
{
    public class DrawingToolMouseActionsBehavior : BehaviorBase<Canvas>
    {
        #region methods

        public override void AttachEvents()
        {
            base.AttachEvents();

            this.AssociatedObject.MouseMove += AssociatedObjectOnMouseMove;
            this.AssociatedObject.PreviewMouseDown += AssociatedObjectPreviewMouseDown;
            this.AssociatedObject.MouseLeave += AssociatedObjectOnMouseLeave;
            this.AssociatedObject.MouseLeftButtonDown += AssociatedObjectOnMouseLeftButtonDown;
            this.AssociatedObject.MouseLeftButtonUp += AssociatedObjectOnMouseLeftButtonUp;
            this.AssociatedObject.MouseRightButtonDown += AssociatedObjectOnMouseRightButtonDown;
            this.AssociatedObject.MouseRightButtonUp += AssociatedObjectOnMouseRightButtonUp;
        }

        public override void DetachEvents()
        {
            base.DetachEvents();

            this.AssociatedObject.MouseMove -= AssociatedObjectOnMouseMove;
            this.AssociatedObject.PreviewMouseDown -= AssociatedObjectPreviewMouseDown;
            this.AssociatedObject.MouseLeave -= AssociatedObjectOnMouseLeave;
            this.AssociatedObject.MouseLeftButtonDown -= AssociatedObjectOnMouseLeftButtonDown;
            this.AssociatedObject.MouseLeftButtonUp -= AssociatedObjectOnMouseLeftButtonUp;
            this.AssociatedObject.MouseRightButtonDown -= AssociatedObjectOnMouseRightButtonDown;
            this.AssociatedObject.MouseRightButtonUp -= AssociatedObjectOnMouseRightButtonUp;
        }

        private void AssociatedObjectOnMouseLeave(object sender, MouseEventArgs mouseEventArgs)
        {
            // The result is a lazy iterator, so Any() runs the view-model check and visual-tree
            // search up to the first host, and walking it again repeats that work.
            var interestedPanels = GetInterestedSingleShapePanel();
            if (interestedPanels.Any())
            {
                interestedPanels.ForEach(c => c.OnMouseLeave(c, mouseEventArgs));
            }
        }

        private void AssociatedObjectPreviewMouseDown(object sender, MouseButtonEventArgs mouseButtonEventArgs)
        {
            var interestedPanels = GetInterestedSingleShapePanel();
            if (interestedPanels.Any())
            {
                interestedPanels.ForEach(c => c.OnPreviewMouseDown(c, mouseButtonEventArgs));
            }
            else
            {
                // Without a TelrozoViewViewModelBase data context the position has nowhere to go and
                // the press is ignored.
                if (!(AssociatedObject.DataContext is TelrozoViewViewModelBase viewModel)) return;
                // The position is taken relative to the canvas itself and assigned as is, with no
                // conversion here.
                var currentPosition = mouseButtonEventArgs.GetPosition(this.AssociatedObject);
                viewModel.DrawingToolsController.MouseButtonActionPositionInCm = currentPosition;
            }
        }

        private void AssociatedObjectOnMouseLeftButtonDown(object sender, MouseButtonEventArgs mouseButtonEventArgs)
        {
            var interestedPanels = GetInterestedSingleShapePanel();
            if (interestedPanels.Any())
            {
                interestedPanels.ForEach(c => c.OnMouseLeftButtonDown(c, mouseButtonEventArgs));
            }
        }


        private void AssociatedObjectOnMouseLeftButtonUp(object sender, MouseButtonEventArgs mouseButtonEventArgs)
        {
            var interestedPanels = GetInterestedSingleShapePanel();
            if (interestedPanels.Any())
            {
                interestedPanels.ForEach(c => c.OnMouseLeftButtonUp(c, mouseButtonEventArgs));
            }
        }

        private void AssociatedObjectOnMouseRightButtonDown(object sender, MouseButtonEventArgs mouseButtonEventArgs)
        {
            var interestedPanels = GetInterestedSingleShapePanel();
            if (interestedPanels.Any())
            {
                interestedPanels.ForEach(c => c.OnMouseRightButtonDown(c, mouseButtonEventArgs));
            }
        }


        private void AssociatedObjectOnMouseRightButtonUp(object sender, MouseButtonEventArgs mouseButtonEventArgs)
        {
            var interestedPanels = GetInterestedSingleShapePanel();
            if (interestedPanels.Any())
            {
                interestedPanels.ForEach(c => c.OnMouseRightButtonUp(c, mouseButtonEventArgs));
            }
        }

        private void AssociatedObjectOnMouseMove(object sender, MouseEventArgs mouseEventArgs)
        {
            // Unlike the other handlers, a move reaches only hosts whose own
            // CurrentActiveDrawingTool is set. Hosts with no tool get no move events.
            GetInterestedSingleShapePanel()
                .ToList()
                .Where(c => c.CurrentActiveDrawingTool != null)
                .ToList()
                .ForEach(item => item.OnMouseMove(item, mouseEventArgs));
        }

        /// <summary>
        /// Gets the single shape panel that container's mouse is over
        /// </summary>
        private IEnumerable<Common.DrawingVisualHosts.TelrozoSingleShapeVisualHost> GetInterestedSingleShapePanel()
        {
            // A missing or foreign data context skips only the active-tool step; the visual-tree
            // search below still runs.
            var viewModel = AssociatedObject.DataContext as TelrozoViewViewModelBase;
            Common.DrawingVisualHosts.TelrozoSingleShapeVisualHost currentActiveDrawingToolVisualHost = null;

            if (viewModel != null)
            {
                var currentActiveDrawingTool = viewModel.DrawingToolsController.CurrentActiveDrawingTool;
                // The active tool's host is yielded first, whatever the pointer position, so a
                // drawing action in progress keeps getting events after the pointer leaves that
                // host.
                if (currentActiveDrawingTool.IsActive && currentActiveDrawingTool.CurrentActionedTelrozoSingleShapeVisualHost != null)
                {
                    // Remembered so the tree search below skips it and that host receives each
                    // event once, not twice.
                    currentActiveDrawingToolVisualHost = currentActiveDrawingTool.CurrentActionedTelrozoSingleShapeVisualHost;
                    yield return currentActiveDrawingToolVisualHost;
                }
            }

            // Only the first child under the pointer is searched; an empty list ends the sequence
            // after the optional active host.
            var childs = AssociatedObject.GetFrameworkElementChildsWhereMouseIsOver().ToList();

            if (!childs.Any())
            {
                yield break;
            }

            // Within that child, only StackPanels named "drawingToolActivityZone" that the pointer
            // is over count, and the first of them is searched further.
            var stackPanels = VisualHelperClass.FindInVisualTreeDown(childs.ElementAt(0), typeof(StackPanel)).Cast<StackPanel>().ToList().Where(c => c.Name.Equals("drawingToolActivityZone") && c.IsMouseOver).ToList();

            if (!stackPanels.Any())
            {
                yield break;
            }
            
            
            // Hosts pass only when IsSingleShapeForActiveSize is true. Example: active host A and
            // hosts A and B in the zone give the sequence A, B, because the search drops its copy
            // of A.
            var panels = VisualHelperClass.FindInVisualTreeDown(stackPanels.ElementAt(0), typeof(Common.DrawingVisualHosts.TelrozoSingleShapeVisualHost)).ToList().OfType<Common.DrawingVisualHosts.TelrozoSingleShapeVisualHost>().Where(item => item.IsSingleShapeForActiveSize && !item.Equals(currentActiveDrawingToolVisualHost) );

            foreach (var panel in panels)
            {
                yield return panel;
            }
        }
        #endregion methods
    }
}

/*
 * Lets the user pan a ScrollViewer by dragging. Pressing Space with no modifier arms the pan, a
 * left-button drag then scrolls the content against the pointer's motion, and releasing a key
 * disarms it. The armed state lives in isKeyboardActionVerified and is shared by KeyDown, the
 * mouse handlers and PreviewKeyUp. While armed, the view model's DrawingToolCursor is swapped for
 * the hand cursor, and ResetMoveAction restores it and clears every flag.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Lanvemex.Components.UI.TelrozoViews.Common.ViewModels;
using Lanvemex.Components.UI.WindowBase.BaseClasses.BehaviorBase;

namespace Lanvemex.Components.UI.TelrozoViews.Common.Behaviors
{
    public class MoveWorkspaceBehavior : BehaviorBase<ScrollViewer>
    {
        #region fields

        /// <summary>
        /// True from the first qualifying Space key-down until the next key-up.
        /// </summary>
        private bool isKeyboardActionVerified;

        private bool moveActionRequestRightMouseButton;

        /// <summary>
        /// Null means there is no cursor to restore.
        /// </summary>
        private Cursor oldCursor;

        /// <summary>
        /// Updated on every pan step, so each move scrolls by the distance since the previous move,
        /// not since the press.
        /// </summary>
        private Point startMousePosition;

        #endregion fields

        #region properties

        public bool movingActive { get; set; }

        #endregion properties

        #region methods

        public override void AttachEvents()
        {
            base.AttachEvents();

            this.AssociatedObject.PreviewMouseLeftButtonDown += AssociatedObjectOnPreviewMouseLeftButtonDown;
            this.AssociatedObject.PreviewMouseMove += AssociatedObjectOnPreviewMouseMove;
            this.AssociatedObject.KeyDown += AssociatedObjectOnKeyDown;
            this.AssociatedObject.PreviewKeyUp += AssociatedObjectOnPreviewKeyUp;
        }

        
        public override void DetachEvents()
        {
            base.DetachEvents();

            this.AssociatedObject.PreviewMouseLeftButtonDown -= AssociatedObjectOnPreviewMouseLeftButtonDown;
            this.AssociatedObject.PreviewMouseMove -= AssociatedObjectOnPreviewMouseMove;
            this.AssociatedObject.KeyDown -= AssociatedObjectOnKeyDown;
            this.AssociatedObject.PreviewKeyUp -= AssociatedObjectOnPreviewKeyUp;
        }

        private void AssociatedObjectOnKeyDown(object sender, KeyEventArgs e)
        {
            // While a text block is being renamed, Space is left unhandled so it reaches the text
            // box.
            if (AssociatedObject.DataContext is TelrozoViewViewModelBase viewModel && viewModel.IsRenamingTextBlockInEditMode)
            {
                return;
            }

            if (e.Key != Key.Space)
            {
                return;
            }
            else
            {
                // space + modifier is not the move workspace button
                if (Keyboard.Modifiers != ModifierKeys.None)
                {
                    return;
                }
            }

            // disable the space button move default action of adding a +1 vertical offset
            e.Handled = true;


            // Key repeat sends further KeyDown events. Without this guard the second one would
            // save the hand cursor as oldCursor, and the reset would leave the hand in place.
            if (isKeyboardActionVerified)
            {
                return;
            }

            isKeyboardActionVerified = true;
            
            
            ChangeCursorIntoMovingMode();
            e.Handled = true;
        }

        private void ChangeCursorIntoMovingMode()
        {
            if (AssociatedObject.DataContext is TelrozoViewViewModelBase viewModel)
            {
                oldCursor = viewModel.DrawingToolCursor;
                viewModel.DrawingToolCursor = Cursors.Hand;
            }
        }

        private void AssociatedObjectOnPreviewKeyUp(object sender, KeyEventArgs e)
        {
            // Any key released while armed ends the pan, not only Space.
            if (!isKeyboardActionVerified)
            {
                return;
            }

            ResetMoveAction();
            e.Handled = true;
        }

        private void AssociatedObjectOnPreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            if (!isKeyboardActionVerified)
            {
                return;
            }

            // The anchor for the drag is set here. Marking the press handled keeps it from
            // starting a click or drawing action inside the viewer.
            startMousePosition = e.GetPosition(this.AssociatedObject);
            e.Handled = true;

        }
        
        private void AssociatedObjectOnPreviewMouseRightButtonDown(object sender, MouseButtonEventArgs e)
        {
            startMousePosition = e.GetPosition(this.AssociatedObject);
            movingActive = false;
            moveActionRequestRightMouseButton = true;
            ChangeCursorIntoMovingMode();
        }
        

        private void AssociatedObjectOnPreviewMouseRightButtonUp(object sender, MouseButtonEventArgs e)
        {
            if (movingActive)
            {
                e.Handled = true;
            }
           
            ResetMoveAction();
        }

        private void AssociatedObjectOnPreviewMouseMove(object sender, MouseEventArgs e)
        {
            // Without the right-button flag, a move pans only with the left button pressed and the
            // pan armed.
            if (!moveActionRequestRightMouseButton)
            {
                if (e.LeftButton != MouseButtonState.Pressed)
                {
                    return;
                }
                else if (!isKeyboardActionVerified) return;
            }

            var position = e.GetPosition(this.AssociatedObject);
            // Example: anchor (100,50) and pointer (90,60) give deltas -10 and +10, so a
            // horizontal offset of 200 becomes 210 and a vertical offset of 30 becomes 20.
            var newLeftOffSet = position.X - startMousePosition.X;
            var newVerticalOffSet = position.Y - startMousePosition.Y;

            

            startMousePosition = position;

            // Only rightward or downward motion sets movingActive. A pure left or up drag leaves
            // it false.
            if (newLeftOffSet > 0 || newVerticalOffSet > 0)
            {
                movingActive = true;
            }

            var newLeftScrollPosition = AssociatedObject.HorizontalOffset - newLeftOffSet;
            var newVerticalScrollPosition = AssociatedObject.VerticalOffset - newVerticalOffSet;

            // Negative offsets are clamped to zero here. The upper bound is left to the
            // ScrollViewer.
            if (newLeftScrollPosition < 0)
            {
                newLeftScrollPosition = 0;
            }

            if (newVerticalScrollPosition < 0)
            {
                newVerticalScrollPosition = 0;
            }
          
            AssociatedObject.ScrollToHorizontalOffset(newLeftScrollPosition);
            AssociatedObject.ScrollToVerticalOffset(newVerticalScrollPosition);

            e.Handled = true;
        }

        private void ResetMoveAction()
        {
            // The cursor is restored only if one was saved, so a key-up that follows no pan leaves
            // the view model's cursor alone.
            if (oldCursor != null && AssociatedObject.DataContext is TelrozoViewViewModelBase viewModel)
            {
                viewModel.DrawingToolCursor = oldCursor;
            }

            isKeyboardActionVerified = false;
            moveActionRequestRightMouseButton = false;
            movingActive = false;
            oldCursor = null;
           

           
        }

        #endregion methods
    }
}

/*
 * Lets the user pan a ScrollViewer's content by dragging, either with the right mouse button or
 * with the left button while Space is held without modifiers. The key and mouse handlers share
 * flags for the active mode, the last mouse position and the cursor to restore. Each move scrolls
 * by the distance since the previous event and then makes the current position the new reference.
 * ResetMoveAction returns everything to idle and is called on key release and on right-button
 * release.
 */
using Lanvemex.Components.UI.WindowBase.BaseClasses.BehaviorBase;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace Lanvemex.Components.UI.Views.Behaviors
{
    public class MoveWorkspaceBehavior : BehaviorBase<ScrollViewer>
    {
        #region Instance Fields

        /// <summary>
        /// True while Space is held; it enables panning with the left button.
        /// </summary>
        private bool isKeyboardActionVerified;
        /// <summary>
        /// Set on a right-button press; lets moves pan without any key or left button.
        /// </summary>
        private bool moveActionRequestRightMouseButton;

        /// <summary>
        /// The cursor saved when panning mode starts, restored by ResetMoveAction.
        /// </summary>
        private Cursor oldCursor;
        private Point startMousePosition;

        /// <summary>
        /// Becomes true once a pan has actually moved, so a right-button release after a real drag
        /// is marked handled, while a plain right click passes on.
        /// </summary>
        public bool movingActive { get; set; }

        #endregion

        #region Overrides of BehaviorBase

        public override void AttachEvents()
        {
            base.AttachEvents();
            AssociatedObject.PreviewMouseLeftButtonDown += AssociatedObjectOnPreviewMouseLeftButtonDown;
            AssociatedObject.PreviewMouseRightButtonDown += AssociatedObjectOnPreviewMouseRightButtonDown;
            AssociatedObject.PreviewMouseRightButtonUp += AssociatedObjectOnPreviewMouseRightButtonUp;
            AssociatedObject.PreviewMouseMove += AssociatedObjectOnPreviewMouseMove;
            AssociatedObject.KeyDown += AssociatedObjectOnKeyDown;
            AssociatedObject.PreviewKeyUp += AssociatedObjectOnPreviewKeyUp;
        }

        public override void DetachEvents()
        {
            base.DetachEvents();
            AssociatedObject.PreviewMouseLeftButtonDown -= AssociatedObjectOnPreviewMouseLeftButtonDown;
            AssociatedObject.PreviewMouseRightButtonDown -= AssociatedObjectOnPreviewMouseRightButtonDown;
            AssociatedObject.PreviewMouseRightButtonUp -= AssociatedObjectOnPreviewMouseRightButtonUp;
            AssociatedObject.PreviewMouseMove -= AssociatedObjectOnPreviewMouseMove;
            AssociatedObject.KeyDown -= AssociatedObjectOnKeyDown;
            AssociatedObject.PreviewKeyUp -= AssociatedObjectOnPreviewKeyUp;
        }

        #endregion

        #region EventHandling Methods

        private void AssociatedObjectOnKeyDown(object sender, KeyEventArgs e)
        {
            // Only Space with no modifier keys starts keyboard panning.
            if (e.Key != Key.Space || Keyboard.Modifiers != ModifierKeys.None)
            {
                return;
            }

            e.Handled = true;

            // Key repeat sends further KeyDown events while Space is held; these are marked
            // handled but change nothing.
            if (isKeyboardActionVerified)
            {
                return;
            }

            ChangeCursorIntoMovingMode();
            isKeyboardActionVerified = true;
            e.Handled = true;
        }

        /// <summary>
        /// Skipped when keyboard mode is already on, so a right press during Space panning does not
        /// overwrite the saved cursor with the hand cursor.
        /// </summary>
        private void ChangeCursorIntoMovingMode()
        {
            if (isKeyboardActionVerified)
            {
                return;
            }

            oldCursor = AssociatedObject.Cursor;
            AssociatedObject.Cursor = Cursors.Hand;
        }

        /// <summary>
        /// Releasing any key, not only Space, ends keyboard panning and also clears the
        /// right-button panning state.
        /// </summary>
        private void AssociatedObjectOnPreviewKeyUp(object sender, KeyEventArgs e)
        {
            if (!isKeyboardActionVerified)
            {
                return;
            }

            ResetMoveAction();
            e.Handled = true;
        }

        /// <summary>
        /// Records where the drag starts and swallows the press, so the content does not also react
        /// to it as a click.
        /// </summary>
        private void AssociatedObjectOnPreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            if (!isKeyboardActionVerified)
            {
                return;
            }

            startMousePosition = e.GetPosition(AssociatedObject);
            e.Handled = true;
        }

        private void AssociatedObjectOnPreviewMouseRightButtonDown(object sender, MouseButtonEventArgs e)
        {
            startMousePosition = e.GetPosition(AssociatedObject);
            // Cleared so that only movement after this press counts as a drag.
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
            if (!moveActionRequestRightMouseButton)
            {
                if (e.LeftButton != MouseButtonState.Pressed)
                {
                    return;
                }

                if (!isKeyboardActionVerified)
                {
                    return;
                }
            }

            Point currentPosition = e.GetPosition(AssociatedObject);

            // Example: start at (100, 50) and move to (130, 40). The offsets are 30 and -10, so
            // the horizontal scroll offset drops by 30 and the vertical one rises by 10, and the
            // content follows the cursor.
            double offsetX = currentPosition.X - startMousePosition.X;
            double offsetY = currentPosition.Y - startMousePosition.Y;
            startMousePosition = currentPosition;
            if (offsetX != 0 || offsetY != 0)
            {
                movingActive = true;
            }

            double newHorizontalOffset = AssociatedObject.HorizontalOffset - offsetX;
            double newVerticalOffset = AssociatedObject.VerticalOffset - offsetY;

            // Negative offsets are clamped to 0; no upper limit is applied here.
            if (newHorizontalOffset < 0)
            {
                newHorizontalOffset = 0;
            }

            if (newVerticalOffset < 0)
            {
                newVerticalOffset = 0;
            }

            AssociatedObject.ScrollToHorizontalOffset(newHorizontalOffset);
            AssociatedObject.ScrollToVerticalOffset(newVerticalOffset);

            e.Handled = true;
        }

        #endregion

        private void ResetMoveAction()
        {
            AssociatedObject.Cursor = oldCursor;
            isKeyboardActionVerified = false;
            moveActionRequestRightMouseButton = false;
            movingActive = false;
            oldCursor = null;
        }
    }
}

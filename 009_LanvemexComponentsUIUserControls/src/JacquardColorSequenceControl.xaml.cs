using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Lanvemex.Components.UI.BasicControls.Controls.DataGrid;
using Lanvemex.Components.UI.CommonResources.Helpers;

namespace Lanvemex.Components.UI.UserControls
{
  public partial class JacquardColorSequenceControl
  {
    #region Fields

    private JacquardColorSequenceContainerItem dragContainerItem;
    private JacquardColorSequenceContainerItemViewModel dragItem;
    private JacquardColorSequenceContainerItemViewModel dropTargetItem;
    private bool isDragging;

    private JacquardColorSequenceContainerItem oldItem;

    #endregion

    public JacquardColorSequenceControl()
    {
      InitializeComponent();
    }

    #region Properties

    private ActionCommand<DropParameter> DropCommand => this.ViewModel.DropCommand;

    public JacquardColorSequenceViewModel ViewModel => (JacquardColorSequenceViewModel)this.DataContext;

    #endregion

    #region Method overrides

    protected override void OnDragEnter(DragEventArgs e)
    {
      // The -1 argument is passed through to FindVisualParent unchanged. A null container means
      // the pointer is outside any sequence item, so the drop is refused.
      var container = (e.OriginalSource as FrameworkElement).FindVisualParent<JacquardColorSequenceContainerItem>(-1);

      if (container == null || this.dragItem == null)
      {
        e.Effects = DragDropEffects.None;
        ResetDragDropProperties();
      }
      else
      {
        // Clears the previous target highlight before marking the new one.
        ResetDragDropProperties();

        var itm = container.ViewModel;
        // Reached only when a drag began here, so dragItem is set.
        var iIndex = this.dragItem.JacquardColorSequenceItemViewModel.Position;
        var jIndex = itm.JacquardColorSequenceItemViewModel.Position;
        // The highlight side depends on whether the target lies after or before the dragged item.
        var direction = iIndex < jIndex ? ExpandDirection.Left : ExpandDirection.Right;

        if (iIndex != jIndex)
          itm.SetDragDrop(direction);

        this.oldItem = container;
      }

      e.Handled = true;

      base.OnDragEnter(e);
    }

    protected override void OnDragLeave(DragEventArgs e)
    {
      this.ResetDragDropProperties();

      e.Handled = true;

      this.isDragging = false;
      this.dragContainerItem = null;

      base.OnDragLeave(e);
    }

    protected override void OnDragOver(DragEventArgs e)
    {
      // handle same situation as with OnDragEnter
      this.OnDragEnter(e);

      base.OnDragOver(e);
    }

    protected override void OnDrop(DragEventArgs e)
    {
      e.Effects = DragDropEffects.None;

      e.Handled = true;

      // find the container
      var container = (e.OriginalSource as FrameworkElement).FindVisualParent<JacquardColorSequenceContainerItem>(-1);

      if (container != null)
      {
        // Only recorded here; the move runs after DoDragDrop returns in OnMouseMove.
        this.dropTargetItem = container.ViewModel;
        e.Effects = DragDropEffects.Move;
      }

      this.ResetDragDropProperties();

      this.isDragging = false;
      this.dragContainerItem = null;

      base.OnDrop(e);
    }

    protected override void OnMouseLeave(MouseEventArgs e)
    {
      base.OnMouseLeave(e);

      this.dragContainerItem = null;
      this.isDragging = false;
      this.ResetDragDropProperties();
    }

    // do 'mouse move' stuff like dragging
    protected override void OnMouseMove(MouseEventArgs e)
    {
      // do nothing, if no dragging is started
      if (!this.isDragging)
      {
        base.OnMouseMove(e);
        return;
      }

      // left mouse button is pressed -> start dragging, if the focus is set to a valid list view item
      if (e.LeftButton == MouseButtonState.Pressed)
      {
        if (this.dragContainerItem == null)
        {
          var container = (e.OriginalSource as FrameworkElement).FindVisualParent<JacquardColorSequenceContainerItem>(-1);
          if (container != null)
          {
            // check if we are allowed to drag the current item
            // we are allowed, when we do not hit the dnd indicator
            var dndIndicator = container.FindVisualChild<StackPanel>("PART_DnDIndicator");
            var relativePosition = Mouse.GetPosition(dndIndicator);

            // Dragging starts only while the pointer lies within the indicator's width and height.
            if (dndIndicator.ActualWidth - relativePosition.X > 0 && dndIndicator.ActualHeight - relativePosition.Y > 0)
            {
              // get the dragged item
              this.dragItem = container.ViewModel;

              if (this.dragItem != null && this.dragItem.CanDrag)
              {
                this.dragContainerItem = container;
                base.OnMouseMove(e);
                return;
              }
            }
          }
        }
        // check if the mouse temporary left the listview but there is still some dragging in progress
        else if (!this.dragContainerItem.IsMouseOver)
        {
          // start drag drop
          if (DragDrop.DoDragDrop(this.dragContainerItem, this.dragItem, DragDropEffects.Move) == DragDropEffects.Move)
          {
            // drop only if not dropping to same container item
            if (this.dropTargetItem != null && this.dragItem != this.dropTargetItem)
            {
              // Same-item drops and drops outside any item are skipped, leaving the cached state
              // for the next attempt.
              this.DropCommand.Execute(new DropParameter(this.dragItem, this.dropTargetItem));
              this.dropTargetItem = null;

              // reset the cached variables
              this.dragContainerItem = null;
              this.dragItem = null;
              this.oldItem = null;
              this.isDragging = false;
            }
          }
        }
      }

      base.OnMouseMove(e);
    }

    protected override void OnPreviewMouseLeftButtonDown(MouseButtonEventArgs e)
    {
      // Only arms dragging; OnMouseMove picks the item and starts the drag.
      this.isDragging = true;

      base.OnPreviewMouseLeftButtonDown(e);
    }

    #endregion

    #region Methods

    /// <summary>
    /// Reset the drag drop properties
    /// </summary>
    private void ResetDragDropProperties()
    {
      if (this.oldItem != null && this.oldItem.ViewModel != null)
        this.oldItem.ViewModel.ResetDragDrop();
    }

    #endregion
  }
}

/*
 * A Border that draws a semi-transparent background and a zoom-compensated outline around one
 * canvas item, and lets the user drag every selected item on the enclosing Canvas together. A drag
 * starts on a middle-button press, or on a left-button press while CanDrag is true, and records a
 * start point in canvas coordinates. Each mouse move shifts all selected children by an
 * incremental delta. On release, the final positions go to their view models in one transaction.
 * Hovering also reorders the MixedItems collection of the canvas's view model, and CanDrag is
 * re-evaluated from the title panel hover and the Shift+Ctrl state on key and mouse events.
 */
using ActiproSoftware.Windows.Media;
using JetBrains.Annotations;
using Lanvemex.Components.Data;
using Lanvemex.Components.Infrastructure.Selectable;
using Lanvemex.Components.UI.BaseClasses;
using Lanvemex.Components.UI.ElleMex.Common.Extensions;
using Lanvemex.Extensions;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using Lanvemex.Components.UI.TelrozoViews.Common.Extensions;
using Lanvemex.Components.UI.TelrozoViews.Common.Helpers;
using Lanvemex.Components.UI.TelrozoViews.Common.Resources;
using Lanvemex.Components.UI.TelrozoViews.Common.ViewModels;

namespace Lanvemex.Components.UI.ElleMex.Common.FrameworkElements
{
  [PublicAPI]
  public class MixedItemBorder : Border, IPreviewKeyDownUnderMouse, IPreviewKeyUpUnderMouse
  {
    #region Members

    public static readonly DependencyProperty ResizeableContentElementProperty
      = DependencyProperty.Register("ResizeableContentElement", typeof(FrameworkElement), typeof(MixedItemBorder), new PropertyMetadata(null));

    /// <summary>
    /// IsBorderAlwaysVisible, Zoom and IsSelected all share RedrawFabricPieceCallback, so changing
    /// any of them repaints the outline through OnRender.
    /// </summary>
    public static readonly DependencyProperty IsBorderAlwaysVisibleProperty
      = DependencyProperty.Register(nameof(IsBorderAlwaysVisible), typeof(bool), typeof(MixedItemBorder), new FrameworkPropertyMetadata(false, RedrawFabricPieceCallback));

    public static readonly DependencyProperty ZoomProperty
      = DependencyProperty.Register(nameof(Zoom), typeof(double), typeof(MixedItemBorder), new FrameworkPropertyMetadata(0.0d, RedrawFabricPieceCallback));

    public static readonly DependencyProperty IsSelectedProperty
     = DependencyProperty.Register(nameof(IsSelected), typeof(bool), typeof(MixedItemBorder), new FrameworkPropertyMetadata(false, RedrawFabricPieceCallback));

    public static readonly DependencyProperty SynchronizeScrollViewerProperty
      = DependencyProperty.Register(nameof(SynchronizeScrollViewer), typeof(ScrollViewer), typeof(MixedItemBorder), new PropertyMetadata(null));

    public static readonly DependencyProperty ContentWidthProperty
      = DependencyProperty.Register(nameof(ContentWidth), typeof(double), typeof(MixedItemBorder), new PropertyMetadata(0.0));

    public static readonly DependencyProperty ContentHeightProperty
      = DependencyProperty.Register(nameof(ContentHeight), typeof(double), typeof(MixedItemBorder), new PropertyMetadata(0.0));

    public static readonly DependencyProperty RotationAngleProperty
      = DependencyProperty.Register(
        nameof(RotationAngle),
        typeof(double),
        typeof(MixedItemBorder),
        new FrameworkPropertyMetadata(0.0, RotationAnglePropertyChangedCallback));

    /// <summary>
    /// Replaces the element's whole RenderTransform with a fresh RotateTransform, so any other
    /// transform set on it is lost; for example, RotationAngle 30 gives RotateTransform(30).
    /// Objects that are not FrameworkElements are ignored.
    /// </summary>
    private static void RotationAnglePropertyChangedCallback(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
      if (!(d is FrameworkElement element))
        return;

      double newValue = e.NewValue.ToDouble();
      element.RenderTransform = new RotateTransform(newValue);
    }

    /// <summary>
    /// Filled behind the content in OnRender: white at alpha 160 of 255, so it is partly
    /// see-through.
    /// </summary>
    private readonly Brush backgroundBrush;
    private Rect backgroundRectangle;
    private bool canDrag;
    private bool isDraggingActive;
    /// <summary>
    /// Canvas ancestor found in OnInitialized; it is the coordinate space for every drag position,
    /// and its DataContext supplies MixedItems. It stays null when there is no such ancestor.
    /// </summary>
    private Canvas mainPanel;
    /// <summary>
    /// Value of Mouse.OverrideCursor taken when CanDrag turns true, and put back into Cursor when
    /// it turns false.
    /// </summary>
    private Cursor oldCursor;
    /// <summary>
    /// Last mouse point in mainPanel coordinates; OnMouseMove overwrites it on every move, so each
    /// delta covers only the distance since the previous move.
    /// </summary>
    private Point startMousePosition;

    #endregion Members

    #region Constructor

    public MixedItemBorder()
    {
      backgroundRectangle=new Rect();
      BorderPen = new Pen();
      backgroundBrush = new SolidColorBrush(Color.FromArgb(160, 255, 255, 255));
      // Detaching first keeps the handlers from being added twice.
      DetachEvents();
      AttachEvents();
    }

    #endregion Constructor

    #region Properties

    public FrameworkElement ResizeableContentElement
    {
      get => (FrameworkElement)GetValue(ResizeableContentElementProperty);
      set => SetValue(ResizeableContentElementProperty, value);
    }

    public double ContentWidth
    {
      get => (double)GetValue(ContentWidthProperty);
      set => SetValue(ContentWidthProperty, value);
    }

    public double ContentHeight
    {
      get => (double)GetValue(ContentHeightProperty);
      set => SetValue(ContentHeightProperty, value);
    }

    /// <summary>
    /// Setting true stores the current override cursor and shows the move cursor; setting false
    /// restores the stored one. The setter runs on every assignment, even when the value does not
    /// change.
    /// </summary>
    public bool CanDrag
    {
      get => canDrag;
      set
      {
        canDrag = value;

        if (value)
        {
          oldCursor = Mouse.OverrideCursor;
          Cursor = MouseCursorResource.Move;
        }
        else
        {
          Cursor = oldCursor;
        }
      }
    }

    public bool IsBorderAlwaysVisible
    {
      get => (bool)GetValue(IsBorderAlwaysVisibleProperty);
      set => SetValue(IsBorderAlwaysVisibleProperty, value);
    }

    public bool IsSelected
    {
      get => (bool)GetValue(IsSelectedProperty);
      set => SetValue(IsSelectedProperty, value);
    }

    public Pen BorderPen { get; set; }

    #endregion Properties

    #region Methods

    public double Zoom
    {
      get => (double)GetValue(ZoomProperty);
      set => SetValue(ZoomProperty, value);
    }

    public ScrollViewer SynchronizeScrollViewer
    {
      get => (ScrollViewer)GetValue(SynchronizeScrollViewerProperty);
      set => SetValue(SynchronizeScrollViewerProperty, value);
    }

    public double RotationAngle
    {
      get => (double)GetValue(RotationAngleProperty);
      set => SetValue(RotationAngleProperty, value);
    }

    /// <summary>
    /// Key presses and releases while the mouse is over the border re-run CanDragCheck, so pressing
    /// or releasing Shift+Ctrl takes effect without moving the mouse.
    /// </summary>
    public void PreviewKeyDownUnderMouse(KeyEventArgs e)
    {
      CanDragCheck();
    }

    public void PreviewKeyUpUnderMouse(KeyEventArgs e)
    {
      CanDragCheck();
    }

    /// <summary>
    /// Selection wins over hover: a selected item always gets the Selected brush. Otherwise the
    /// standard border colour shows when IsBorderAlwaysVisible is set or the mouse is over the
    /// border, and the border is transparent in every other case.
    /// </summary>
    protected Brush GetBorderBrush()
    {
      Brush mouseOverBrush = IsBorderAlwaysVisible || IsMouseOver ? BrushResource.FabricPieceBorderColorStandard : ColorResource.Transparent;

      return IsSelected ? ColorResource.Selected : mouseOverBrush;
    }

    protected override void OnRender(DrawingContext drawingContext)
    {
      // The rectangle stays at origin (0,0) and only its size follows DesiredSize.
      backgroundRectangle.Size = DesiredSize;
      BorderPen.Brush = GetBorderBrush();
      // Dividing by Zoom keeps the outline one unit wide on screen when the canvas is scaled; for
      // example, Zoom 2 gives thickness 0.5.
      BorderPen.Thickness = 1 / Zoom;

      drawingContext.DrawRectangle(backgroundBrush, BorderPen, backgroundRectangle);
    }
    protected override void OnInitialized(EventArgs e)
    {
      base.OnInitialized(e);

      // Resolved once at initialization, so mainPanel keeps the Canvas found at that moment.
      DependencyObject ancestor = VisualTreeHelperExtended.GetAncestor(this, typeof(Canvas));
      mainPanel = ancestor as Canvas;
    }

    private void AttachEvents()
    {
      PreviewMouseMove += OnMouseMove;
      MouseLeftButtonDown += OnMouseLeftButtonDown;
      MouseDown += OnMouseDown;
      MouseUp += OnMouseUp;
      MouseEnter += OnMouseEnter;
      MouseLeave += OnMouseLeave;
    }

    private void OnMouseDown(object sender, MouseButtonEventArgs e)
    {
      // A middle-button press forces dragging regardless of the title panel or modifier state.
      if (e.ChangedButton == MouseButton.Middle && e.ButtonState == MouseButtonState.Pressed)
      {
        CanDrag = true;
        SetDraggingActive(e.GetPosition(mainPanel));
      }
    }

    private void SetDraggingActive(Point startPoint)
    {
      isDraggingActive = true;
      startMousePosition = startPoint;
    }

    private void DetachEvents()
    {
      MouseMove -= OnMouseMove;
      MouseLeftButtonDown -= OnMouseLeftButtonDown;
      MouseDown -= OnMouseDown;
      MouseUp -= OnMouseUp;
      MouseEnter -= OnMouseEnter;
      MouseLeave -= OnMouseLeave;
    }

    private void OnMouseEnter(object sender, MouseEventArgs e)
    {
      CanDragCheck();

      // Only reorders when both the canvas and this border carry the expected view model types.
      if (mainPanel?.DataContext is TelrozoViewViewModelBase viewModel)
      {
        if (DataContext is OptimizedViewModelBase vm)
        {
          int index = viewModel.MixedItems.IndexOf(vm);
          // By default the hovered item moves to the end of MixedItems; for example, hovering A in
          // [R1, R2, A, B] gives [R1, R2, B, A].
          int lastIndex = viewModel.MixedItems.IndexOf(viewModel.MixedItems.Last());

          // Reference images only move up to the position of the last reference image, so they
          // stay ahead of later items; for example, hovering R1 in [R1, R2, A, B] gives [R2, R1,
          // A, B].
          if (vm is ReferenceImageViewModel)
          {
            var list = viewModel.MixedItems.OfType<ReferenceImageViewModel>();
            lastIndex = viewModel.MixedItems.IndexOf(list.Last());
          }

          viewModel.MixedItems.Move(index, lastIndex);
        }
      }
      InvalidateVisual();
    }

    private void OnMouseLeave(object sender, MouseEventArgs e)
    {
      CanDrag = false;
      InvalidateVisual();
    }

    /// <summary>
    /// A left press only starts a drag when CanDrag is already true, that is over the title panel
    /// or while Shift+Ctrl keep an earlier true state.
    /// </summary>
    private void OnMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
    {
      if (CanDrag)
      {
        SetDraggingActive(e.GetPosition(mainPanel));
      }
    }

    private void OnMouseUp(object sender, MouseButtonEventArgs e)
    {
      CanDragCheck();

      // Commits only if a drag was started; every canvas child's DataContext is cast to
      // ISelectable here, so each one must implement it.
      if (isDraggingActive && mainPanel.DataContext is TelrozoViewViewModelBase)
      {
        var elementList = mainPanel.Children.OfType<FrameworkElement>().Where(item => ((ISelectable)item.DataContext).IsSelected).ToList();
        // All moved items report their positions inside one transaction unit, so the whole group
        // move is recorded together.
        using (new TransactionUnit(TransactionId.MoveCanvasItemUnit, true))
        {
          foreach (var item in elementList)
          {
            var vm = item.DataContext as ResizeRotateViewModelBase;
            vm?.MoveCompleted(new Point(Canvas.GetLeft(item), Canvas.GetTop(item)));
            // The item's place comes from its view model again (the container's binding), so an
            // undo or a rearrangement moves it.
            item.ClearValue(Canvas.LeftProperty);
            item.ClearValue(Canvas.TopProperty);
          }
        }
      }

      // Runs whether or not a drag was committed, and releases the capture that OnMouseMove takes.
      isDraggingActive = false;
      ReleaseMouseCapture();
    }

    private void OnMouseMove(object sender, MouseEventArgs mouseEventArgs)
    {
      // Without a TelrozoViewViewModelBase on the canvas, no drag or hover check happens at all.
      if (!(mainPanel?.DataContext is TelrozoViewViewModelBase viewModel))
      {
        return;
      }

      if (isDraggingActive)
      {
        if (mainPanel == null)
        {
          return;
        }

        var frameworkElements = mainPanel.Children.OfType<FrameworkElement>().Where(item => ((ISelectable)item.DataContext).IsSelected).ToList();
        // View models are read from MixedItems while the elements are read from the canvas
        // children; the first list decides whether to move, the second is what gets moved.
        var objectViewModels = viewModel.MixedItems.Where(c => ((ISelectable)c).IsSelected).ToList();

        if (!objectViewModels.Any())
        {
          return;
        }

        // Only the border whose own view model is in the selection drives the group move.
        if (objectViewModels.All(c => c != DataContext))
        {
          return;
        }

        // Capture keeps move events coming to this border when the pointer leaves it during the
        // drag.
        CaptureMouse();

        mouseEventArgs.Handled = true;
        var mousePosition = mouseEventArgs.GetPosition(mainPanel);
        // Example: start (10,10) and mouse (-5,20) give delta (-15,10), and the stored start
        // becomes (0,20) after the clamping below.
        Point mouseDelta = mousePosition.Subtract(startMousePosition);

        startMousePosition = mousePosition;

        if (startMousePosition.X < 0)
        {
          startMousePosition.X = 0;
        }

        if (startMousePosition.Y < 0)
        {
          startMousePosition.Y = 0;
        }

        // The delta the group may move, after each element is checked against the canvas bounds.
        var moveDelta = CalculateMoveDelta(frameworkElements, mouseDelta);

        // A zero delta skips the move, the scroll adjustment and the re-measure.
        if (moveDelta.Equals(default(Point)))
        {
          return;
        }

        frameworkElements.ForEach(item => FrameworkElementMoveDelta(item, moveDelta));

        Point scrollMousePosition = mouseEventArgs.GetPosition(SynchronizeScrollViewer);

        // Lets the scroll viewer follow the pointer when it nears an edge during the drag.
        AutoScrollBehaviorHelper.AdjustScrollPosition(SynchronizeScrollViewer, scrollMousePosition, 40, 30);
        // Re-measuring the canvas lets its size follow the moved items.
        mainPanel.InvalidateMeasure();
      }
      else
      {
        CanDragCheck();
      }
    }

    /// <summary>
    /// Uses the first element's allowed delta, but zeroes an axis if any element's allowed delta on
    /// it is zero, so the group stops together. Example: (5,3) and (0,3) give (0,3). The list must
    /// not be empty.
    /// </summary>
    private Point CalculateMoveDelta(IEnumerable<FrameworkElement> frameworkElements, Point mouseDelta)
    {
      var moveDeltaArray = frameworkElements.Select(item => CalculateMoveDelta(item, mouseDelta)).ToList();

      var moveDelta = moveDeltaArray.First();

      if (moveDeltaArray.Any(item => item.X.Equals(0)))
      {
        moveDelta.X = 0;
      }

      if (moveDeltaArray.Any(item => item.Y.Equals(0)))
      {
        moveDelta.Y = 0;
      }

      return moveDelta;
    }

    private Point CalculateMoveDelta(FrameworkElement frameworkElement, Point mouseDelta)
    {
      // The element's rectangle is offset by its margin and then by the mouse delta, giving where
      // it would land, and this is checked against the canvas rectangle.
      var rectangle = frameworkElement.GetRectangle().Move(frameworkElement.Margin.ToPoint()).Move(mouseDelta);
      var rectangleContainer = mainPanel.GetRectangle();

      return rectangle.CalclucateMoveDelta(rectangleContainer, mouseDelta);
    }

    private void FrameworkElementMoveDelta(FrameworkElement element, Point newPosition)
    {
      // Canvas.Left and Top are shifted by the delta, adding to the current values rather than
      // setting absolute ones.
      Canvas.SetLeft(element, Canvas.GetLeft(element) + newPosition.X);
      Canvas.SetTop(element, Canvas.GetTop(element) + newPosition.Y);
    }

    private void CanDragCheck()
    {
      // Over the title panel dragging is allowed; with Shift and Ctrl held the state is left
      // unchanged; in every other case CanDrag turns false and the cursor is restored.
      if (FindName("titleDraggablePanel") is Panel titleDraggablePanel && titleDraggablePanel.IsMouseOver)
      {
        CanDrag = true;
      }
      else if (Keyboard.Modifiers.HasFlag(ModifierKeys.Shift) && Keyboard.Modifiers.HasFlag(ModifierKeys.Control))
      {
        //Keep the current drag state while Shift and Control are held
      }
      else
      {
        CanDrag = false;
      }
    }

    /// <summary>
    /// Shared change callback; it ignores objects that are not MixedItemBorders.
    /// </summary>
    private static void RedrawFabricPieceCallback(DependencyObject dependencyObject, DependencyPropertyChangedEventArgs eventArgs)
    {
      (dependencyObject as MixedItemBorder)?.InvalidateVisual();
    }

    /// <summary>
    /// Turns the displayed image size into scale factors against the reference image's own size,
    /// inside one transaction; for example, ImageWidth 300 over Width 150 gives ScaleX 2. Only
    /// ReferenceImageViewModel contexts are affected.
    /// </summary>
    public void ScaleCompleted()
    {
      if (DataContext is ReferenceImageViewModel viewModel)
      {
        using (new TransactionUnit(TransactionId.MoveCanvasItemUnit, true))
        {
          viewModel.TableItemBackgroundImageViewModel.ScaleX = viewModel.ImageWidth / viewModel.ReferenceImage.Width;
          viewModel.TableItemBackgroundImageViewModel.ScaleY = viewModel.ImageHeight / viewModel.ReferenceImage.Height;
        }
      }
    }

    #endregion Methods
  }
}

/*
 * Turns a content control into a drag-and-drop area whose items are recognised by the type of
 * their data context. A single left press records the start point and arms isDragging. Each
 * preview mouse move with the left button held then looks for an element above the pointer that
 * matches the DragSource settings, and hands its DataContext, wrapped in a DragDropInformation, to
 * the DragAndDrop helper. On drop, the element under the pointer is matched against the DropTarget
 * settings, the carried DragDropInformation gets its TargetItem, and DropCommand runs with it.
 * Releasing the left button or completing a drop disarms dragging.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Lanvemex.Components.UI.CommonResources.Helpers;

namespace Lanvemex.Components.UI.BasicControls.Controls
{
    /// <summary>
    /// Carries one drag: SourceItem is filled from the dragged element's DataContext in DragItem,
    /// and TargetItem from the drop element's DataContext in OnDropElement just before DropCommand
    /// runs.
    /// </summary>
    public class DragDropInformation
    {
        public object SourceItem { get; set; }
        public object TargetItem { get; set; }
    }

	/// <summary>
	/// Wrap a control in a drag and drop panel then you can drag and drop within 
	/// that control.
	/// </summary>
    public class DragDropPanel : ContentControl
    {
        /// <summary>
        /// Created once in the constructor with this panel; it keeps the press position in
        /// StartPoint and receives the drag data and the mouse moves.
        /// </summary>
        private readonly Lanvemex.Components.UI.DragAndDrop dragAndDrop;

        /// <summary>
        /// Armed by a single left press, cleared on left release and at the end of every drop;
        /// HandleDrag does nothing while it is false.
        /// </summary>
        private bool isDragging;

        /// <summary>
        /// Holds a Type, not an item: it is passed to the visual-parent lookups to pick which
        /// element under the pointer supplies the dragged data.
        /// </summary>
        public static readonly DependencyProperty DragSourceItemProperty =
            DependencyProperty.Register("DragSourceItem", typeof( Type ), typeof( DragDropPanel ), new
            PropertyMetadata( null ) );

        public static readonly DependencyProperty DragSourceProperty =
            DependencyProperty.Register("DragSource",
            typeof( FrameworkElement ), typeof( DragDropPanel ), new PropertyMetadata( null ) );

        public static readonly DependencyProperty DragSourceUIElementNameProperty =
            DependencyProperty.Register( "DragSourceUIElementName",
            typeof(string), typeof( DragDropPanel ), new PropertyMetadata( null ) );

        public static readonly DependencyProperty DragSourceUIElementTypeProperty =
            DependencyProperty.Register("DragSourceUIElementType",
            typeof( Type ), typeof( DragDropPanel ), new PropertyMetadata( null ) );

        /// <summary>
        /// Executed with the DragDropInformation at drop time; while it is null, drops run no
        /// command.
        /// </summary>
        public static readonly DependencyProperty DropCommandProperty =
            DependencyProperty.Register("DropCommand", typeof( ActionCommand<DragDropInformation> ),
            typeof( DragDropPanel ), new PropertyMetadata( null ) );

        /// <summary>
        /// Type handed to the drop-side lookup, the counterpart of DragSourceItem.
        /// </summary>
        public static readonly DependencyProperty DropTargetItemProperty =
            DependencyProperty.Register("DropTargetItem", typeof( Type ), typeof( DragDropPanel ),
            new PropertyMetadata( null ) );

        public static readonly DependencyProperty DropTargetProperty =
            DependencyProperty.Register("DropTarget", typeof( FrameworkElement ), typeof(
            DragDropPanel ), new PropertyMetadata( null ) );

        public DragDropPanel()
        {
            dragAndDrop = new Lanvemex.Components.UI.DragAndDrop( this );
        }

        public FrameworkElement DragSource
        {
            get => (FrameworkElement) GetValue( DragSourceProperty );
            set => SetValue( DragSourceProperty, value );
        }

        public Type DragSourceItem
        {
            get => (Type) GetValue( DragSourceItemProperty );
            set => SetValue( DragSourceItemProperty, value );
        }

        public string DragSourceUIElementName
        {
            get => (string) GetValue( DragSourceUIElementNameProperty );
            set => SetValue( DragSourceUIElementNameProperty, value );
        }

        public Type DragSourceUIElementType
        {
            get => (Type) GetValue( DragSourceUIElementTypeProperty );
            set => SetValue( DragSourceUIElementTypeProperty, value );
        }

        public ActionCommand<DragDropInformation> DropCommand
        {
            get => (ActionCommand<DragDropInformation>) GetValue( DropCommandProperty );
            set => SetValue( DropCommandProperty, value );
        }

        public FrameworkElement DropTarget
        {
            get => (FrameworkElement) GetValue( DropTargetProperty );
            set => SetValue( DropTargetProperty, value );
        }

        public Type DropTargetItem
        {
            get => (Type) GetValue( DropTargetItemProperty );
            set => SetValue( DropTargetItemProperty, value );
        }

        protected override void OnDrop( DragEventArgs e )
        {
            OnDropElement( e );
        }

        protected override void OnPreviewMouseLeftButtonDown( MouseButtonEventArgs e )
        {
            // Only single clicks arm a drag; a double click (ClickCount 2) leaves StartPoint and
            // isDragging as they were.
            int clickCount = e.ClickCount;

            if ( clickCount == 1 && dragAndDrop != null )
            {
                dragAndDrop.StartPoint = e.GetPosition( null );

                isDragging = true;
            }
        }

        protected override void OnPreviewMouseLeftButtonUp( MouseButtonEventArgs e )
        {
            isDragging = false;

            base.OnPreviewMouseLeftButtonUp( e );
        }

        protected override void OnPreviewMouseMove( MouseEventArgs e )
        {
            HandleDrag( e );

            base.OnPreviewMouseMove( e );
        }

        private void DragItem( object source, UIElement element, MouseEventArgs e )
        {
            var dragData = new DragDropInformation {SourceItem = source};

            // The data is given to the helper under the key "LocalData" before the move is passed
            // on, so it is set by the time the helper sees the move.
            dragAndDrop.DragAndDropData( "LocalData", dragData );

            dragAndDrop.HandlePreviewMouseMove( element, e );
        }

        private void HandleDrag( MouseEventArgs e )
        {
            var origin = e.OriginalSource as FrameworkElement;

            // All checks must pass: the move came from a FrameworkElement, the left button is
            // still down, and a single press armed the drag.
            if ( dragAndDrop != null &&
                origin != null &&
                e.MouseDevice.LeftButton == MouseButtonState.Pressed &&
                isDragging )
            {
                FrameworkElement clickedElementParent;

                // Example: with DragSourceUIElementType set and the name null or empty, "" is
                // passed as the name; with a name as well, that name is passed on; with no type at
                // all, the name is ignored and only DragSourceItem is used.
                if ( DragSourceUIElementType != null && string.IsNullOrEmpty( DragSourceUIElementName ) )
                {
                    clickedElementParent = VisualHelperClass.FindVisualParentWithDataContext( origin, DragSourceItem, DragSourceUIElementType, "" );
                }
                else if ( DragSourceUIElementType != null && !string.IsNullOrEmpty( DragSourceUIElementName ) )
                {
                    clickedElementParent = VisualHelperClass.FindVisualParentWithDataContext( origin, DragSourceItem, DragSourceUIElementType, DragSourceUIElementName );
                }
                else
                {
                    clickedElementParent = origin.FindVisualParentWithDataContext( DragSourceItem );
                }

                if ( clickedElementParent != null )
                {
                    bool verify = true;

                    if ( DragSource != null )
                    {
                        // DragSource restricts dragging by its runtime type, not by the instance:
                        // the check passes if FindVisualParent returns anything for that type, and
                        // a null result cancels the drag.
                        verify = clickedElementParent.FindVisualParent( DragSource.GetType() ) != null;
                    }

                    if ( verify )
                    {
                        DragItem( clickedElementParent.DataContext, clickedElementParent, e );
                    }
                }
            }
        }

        private void OnDropElement( DragEventArgs e )
        {
            var origin = e.OriginalSource as FrameworkElement;

            if ( origin != null )
            {
                // Unlike the drag side, the drop lookup uses only DropTargetItem; no element type
                // or name applies here.
                var clickedElementParent = origin.FindVisualParentWithDataContext( DropTargetItem );

                if ( clickedElementParent != null )
                {
                    bool verify = true;

                    if ( DropTarget != null )
                    {
                        verify = clickedElementParent.FindVisualParent( DropTarget.GetType() ) != null;
                    }

                    if ( verify && DropCommand != null )
                    {
                        // Only the first format in the data object is read; if it does not hold a
                        // DragDropInformation, the command is skipped.
                        var info = e.Data.GetData(e.Data.GetFormats()[0]) as DragDropInformation;

                        if ( info != null )
                        {
                            info.TargetItem = clickedElementParent.DataContext;

                            DropCommand.Execute( info );
                        }

                    }
                }
            }

            // Reset even when no command ran, so a new drag needs a fresh press.
            isDragging = false;
        }
    }
}

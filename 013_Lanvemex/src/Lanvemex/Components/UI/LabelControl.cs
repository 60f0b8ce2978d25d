using System;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Automation.Peers;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media.Imaging;

namespace Lanvemex.Components.UI
{
    using Lanvemex.Components.UI.UserControls;

    using ActiproSoftware.Windows.Controls.Ribbon.Controls;

    using Point = System.Windows.Point;
    using ContextMenu = ActiproSoftware.Windows.Controls.Ribbon.Controls.ContextMenu;
    using Menu = ActiproSoftware.Windows.Controls.Ribbon.Controls.Menu;
    using Button = ActiproSoftware.Windows.Controls.Ribbon.Controls.Button;

    [TemplatePart(Name = "PART_ScaleControls", Type = typeof(Panel))]
    [TemplatePart(Name = "PART_MoveControls", Type = typeof(Panel))]
    [TemplatePart(Name = "PART_RotateControls", Type = typeof(Panel))]
    [TemplatePart(Name = "PART_ControlContainer", Type = typeof(Panel))]
    [DebuggerDisplay("Kind = {Kind}  Id = {Id}")]
    internal sealed partial class LabelControl : ContentControl, IDisposable
    {
        #region Events

        public event EventHandler<EventArgs<Operation, double, double>> Changed;

        public event EventHandler<EventArgs<bool>> VisibilityChanged;
        #endregion Events

        #region Constructor

        static LabelControl()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(LabelControl), new FrameworkPropertyMetadata(typeof(LabelControl)));
        }

        /// <summary>
        /// Only this constructor sets DefaultStyleKey and Id. The other leaves Id as Guid.Empty,
        /// which the enter and right-click handlers treat as a page-level label.
        /// </summary>
        public LabelControl(LabelKind kind, Guid id, PrintMode print)
        {
            MouseEnter += OnControlMouseEnter;
            MouseLeave += OnControlMouseLeave;
            MouseMove += OnControlMouseMove;
            MouseLeftButtonUp += OnControlMouseLeftButtonUp;
            MouseRightButtonDown += OnControlMouseRightButtonDown;

            this.Id = id;

            this.DefaultStyleKey = typeof(LabelControl);
            this.kind = kind;
            this.printMode = print;
        }

        public LabelControl(LabelKind kind, PrintMode print)
        {
            // Hook up events now.

            MouseEnter += OnControlMouseEnter;
            MouseLeave += OnControlMouseLeave;
            MouseMove += OnControlMouseMove;
            MouseLeftButtonUp += OnControlMouseLeftButtonUp;
            MouseRightButtonDown += OnControlMouseRightButtonDown;

            this.kind = kind;
            this.printMode = print;
        }
        #endregion Constructor

        #region Dependency Properties

        /// <summary>
        /// Depicts the size attribute (scale factor) for the LabelControl.
        /// </summary>
        public static readonly DependencyProperty ScaleProperty = DependencyProperty.Register(
            name: "Scale",
            propertyType: typeof(double),
            ownerType: typeof(LabelControl),
            typeMetadata: new FrameworkPropertyMetadata(Double.MinValue));

        /// <summary>
        /// Depicts the rotation attribute for the LabelControl.
        /// </summary>
        public static readonly DependencyProperty RotationProperty = DependencyProperty.Register(
            name: "Rotation",
            propertyType: typeof(double),
            ownerType: typeof(LabelControl),
            typeMetadata: new FrameworkPropertyMetadata(Double.MinValue));

        /// <summary>
        /// Depicts the location value for the labelcontrol in mm.
        /// </summary>
        public static readonly DependencyProperty XProperty = DependencyProperty.Register(
            name: "X",
            propertyType: typeof(double),
            ownerType: typeof(LabelControl),
            typeMetadata: new FrameworkPropertyMetadata(Double.MinValue));

        /// <summary>
        ///  Depicts the location value for the labelcontrol in mm.
        /// </summary>
        public static readonly DependencyProperty YProperty = DependencyProperty.Register(
            name: "Y",
            propertyType: typeof(double),
            ownerType: typeof(LabelControl),
            typeMetadata: new FrameworkPropertyMetadata(Double.MinValue));
        #endregion Dependency Properties

        #region static Task Counter

        /// <summary>
        /// Shared by all LabelControl instances. It is changed only through Interlocked in
        /// HideContainerDelay.
        /// </summary>
        private static int taskCounter = 0;

        #endregion static Task Counter

        #region Fields

        /// <summary>
        /// Seperately store control kind
        /// </summary>
        private readonly LabelKind kind;

        private readonly PrintMode printMode;

        private CancellationTokenSource tokenSource = null;

        private bool isTaskRunning = false;

        /// <summary>
        /// The panel containing the sizing, moving and rotation controls.
        /// </summary>
        private Panel controlContainer;

        /// <summary>
        /// Set by the handle's button-down handler and reset to None on button-up. While it is
        /// None, mouse moves are ignored.
        /// </summary>
        private Operation currentManipulation;

        /// <summary>
        /// Last pointer position seen during a drag, relative to this control. It is reset after
        /// every mouse move, so each move applies only the change since the previous event and not
        /// the total since the button went down.
        /// </summary>
        private Point? startOfMouseMove;

        #endregion Fields

        #region Private Properties

        private Guid id = Guid.Empty;

        #endregion Private Properties

        #region Public Properties

        /// <summary>
        /// Get/Set the Label's Id - used to track the label
        /// </summary>
        public Guid Id
        {
            get
            {
                return this.id;
            }
            set
            {
                this.id = value;
            }
        }

        /// <summary>
        /// Scale property setter/getter
        /// </summary>
        public double Scale
        {
            get
            {
                return (double)this.GetValue(ScaleProperty);
            }
            set
            {
                this.SetValue(ScaleProperty, value);
            }
        }

        /// <summary>
        /// Rotation property setter/getter
        /// </summary>
        public double Rotation
        {
            get
            {
                return (double)this.GetValue(RotationProperty);
            }
            set
            {
                this.SetValue(RotationProperty, value);
            }
        }

        /// <summary>
        /// X property setter/getter
        /// </summary>
        public double X
        {
            get
            {
                return (double)this.GetValue(XProperty);
            }
            set
            {
                this.SetValue(XProperty, value);
            }
        }

        /// <summary>
        /// Y property setter/getter
        /// </summary>
        public double Y
        {
            get
            {
                return (double)this.GetValue(YProperty);
            }
            set
            {
                this.SetValue(YProperty, value);
            }
        }
        #endregion Public Properties

        #region Internal Properties

        internal bool IsContainerVisible
        {
            get
            {
                return this.controlContainer.Visibility == Visibility.Visible;
            }
        }

        #endregion Internal Properties

        #region Public Methods

        /// <summary>
        /// Sets Y and raises Changed as TL_Y with the current (X, Y).
        /// </summary>
        public void UpdateY(double uY)
        {
            this.Y = uY;
            if (this.Changed != null)
            {
                var x = this.X;
                var y = this.Y;
                this.Changed(this, new EventArgs<Operation, double, double>(Operation.TL_Y, x, y));
            }
        }

        /// <summary>
        /// Sets X and raises Changed as TL_X with the current (X, Y). The handlers read the TL_X
        /// code elsewhere as carrying a width, so they must tell the two uses apart.
        /// </summary>
        public void UpdateX(double uX)
        {
            this.X = uX;
            if (this.Changed != null)
            {
                var x = this.X;
                var y = this.Y;
                this.Changed(this, new EventArgs<Operation, double, double>(Operation.TL_X, x, y));
            }
        }

        /// <summary>
        /// Cancels any pending delayed hide so that the container is not hidden after disposal.
        /// </summary>
        public void Dispose()
        {
            if (tokenSource != null)
            {
                tokenSource.Cancel();
                tokenSource = null;
            }
        }

        #endregion Public Methods

        #region Protected Methods

        internal LabelKind Kind { get { return this.kind; } }
        #endregion Protected Methods

        #region Public Methods

        /// <summary>
        /// The template must provide PART_MoveControls, PART_RotateControls, PART_SizingControls,
        /// PART_ScaleControls and PART_ControlContainer. A missing one throws, and the later
        /// handlers rely on controlContainer being set here.
        /// </summary>
        public override void OnApplyTemplate()
        {
            // Obtain a reference to the move controls panel in the template. This panel will be responsible
            // for depicting the UI elements used for moving the control on screen.
            var moveControls = this.GetTemplateChild("PART_MoveControls") as Panel;
            if (moveControls == null)
                throw new ArgumentNullException("PART_MoveControls");
            // Hook up events.
            moveControls.MouseLeftButtonDown += OnMoveControlsMouseLeftButtonDown;

            // Obtain a reference to the rotation controls panel in the template. This panel will be responsible
            // for depicting the UI elements used for manipulating the rotation of the control on screen.
            var rotateControls = this.GetTemplateChild("PART_RotateControls") as Panel;
            if (rotateControls == null)
                throw new ArgumentNullException("PART_RotateControls");
            // Only Text labels get rotate handles. For other kinds the panel is hidden and no
            // handler is attached.
            if (this.Kind != LabelKind.Text)
            {
                rotateControls.Visibility = Visibility.Hidden;
            }
            else
            {
                // Hook up events.
                rotateControls.MouseLeftButtonDown += OnRotateControlsMouseLeftButtonDown;
            }

            // Obtain a reference to the sizing controls panel in the template. This panel will be responsible
            // for depicting the UI elements used for resizing the control on screen.
            var sizingControls = this.GetTemplateChild("PART_SizingControls") as Panel;
            if (sizingControls == null)
                throw new ArgumentNullException("PART_SizingControls");
            // Logo, Graphic, Text and Barcode labels cannot be resized by width, so only other
            // kinds get sizing handles.
            if (this.Kind == LabelKind.Logo || this.Kind == LabelKind.Graphic || this.Kind == LabelKind.Text ||
                this.Kind == LabelKind.Barcode)
            {
                sizingControls.Visibility = Visibility.Hidden;
            }
            else
            {
                // Hook up events.
                sizingControls.MouseLeftButtonDown += OnSizingControlsMouseLeftButtonDown;
            }

            // Obtain a reference to the scale controls panel in the template. This panel will be responsible
            // for depicting the UI elements used for scaling the control on screen.
            var scaleControls = this.GetTemplateChild("PART_ScaleControls") as Panel;
            if (scaleControls == null)
                throw new ArgumentNullException("PART_ScaleControls");
            // Logo and Graphic labels lose scale handles when Helpers.Rip.IsC2v1() is true. All
            // other cases keep them.
            if ((this.Kind == LabelKind.Logo || this.Kind == LabelKind.Graphic) && Helpers.Rip.IsC2v1())
            {
                scaleControls.Visibility = Visibility.Hidden;
            }
            else
            {
                // Hook up events.
                scaleControls.MouseLeftButtonDown += OnScaleControlsMouseLeftButtonDown;
            }

            // Store a reference to the overall controls panel most imporatnyl it's
            // visibility.
            this.controlContainer = this.GetTemplateChild("PART_ControlContainer") as Panel;
            if (this.controlContainer == null)
                throw new ArgumentNullException("PART_ControlContainer");

            // Call the base implementation.
            base.OnApplyTemplate();
        }

        /// <summary>
        /// Returns the pointer's distance from the control's centre, measured in half-widths and
        /// half-heights, minus 1. 0 means the pointer is on the ellipse that fits the control.
        /// Example: a 100x50 control at left 0 and top 0 gives cX = (150-50)/50 = 2 and cY = 0 for
        /// a pointer at (150,25), so the scale is 1. At (100,25) the scale is 0.
        /// </summary>
        private double CalculateNewScalePercentage(Point position)
        {
            // Depict the main point on our circle being the mid point of the whole control. We'll calculate
            // the distance between the current mouse position and that mid point.
            double cWidth = this.ActualWidth / 2.0;
            double cHeight = this.ActualHeight / 2.0;

            double cX = ((position.X - (Canvas.GetLeft(this) + cWidth)) / cWidth);
            double cY = ((position.Y - (Canvas.GetTop(this) + cHeight)) / cHeight);

            // Use a little pythagorus to calculate the relative distance.
            double scale = Math.Sqrt(Math.Pow(cX, 2) + Math.Pow(cY, 2)) - 1.0;

            // Return.
            return scale;
        }

        /// <summary>
        /// Returns the change in degrees between the angle of the previous pointer position and the
        /// angle of the current one, both taken about the control's top-left corner. Example:
        /// moving from (10,0) to (0,10) gives atan2 values of 0 and pi/2, so the result is +90.
        /// </summary>
        private double CalculateNewRotation(Point position)
        {
            // Without a stored start point, the control's own corner is used. That makes the first
            // angle atan2(0,0), which is 0.
            if (this.startOfMouseMove.HasValue == false)
            {
                // We have no starting point for our rotating activity then
                // set the starting point from the controls position.
                this.startOfMouseMove = new Point(
                    Canvas.GetLeft(this),
                    Canvas.GetTop(this));
            }

            // Depict the anchor point being the top left position of the control. Make use of our
            // worker values set when the left button was pressed down with the rotate
            // controls this time around.
            Point original = this.startOfMouseMove.Value;
            original.X = original.X - Canvas.GetLeft(this);
            original.Y = original.Y - Canvas.GetTop(this);
            double aX = original.X;
            double aY = original.Y;

            // Then the position given as the new position of the mouse. Again adjust it to a relative position
            // to the anchor position of the control.
            position.X = position.X - Canvas.GetLeft(this);
            position.Y = position.Y - Canvas.GetTop(this);

            // Now calculate the angles of both those points by using a little trigonometry.
            double originalAngle = Math.Atan2(aY, aX);
            double newAngle = Math.Atan2(position.Y, position.X);

            // The difference between our calculated angles, in degrees, is the rotation we need to apply.
            return (newAngle - originalAngle) * (180 / Math.PI);
        }

        private void ChangeRotation(double factor)
        {
            // The delta is added to the current value, so Rotation is built up from the small
            // steps made on each mouse move.
            this.Rotation = this.Rotation + factor;
        }

        private void ChangeLocation(double fX, double fY)
        {
            Canvas.SetLeft(this, (double)(Canvas.GetLeft(this) + fX));
            Canvas.SetTop(this, (double)(Canvas.GetTop(this) + fY));
        }

        private void ChangeSize(double scale)
        {
            this.Scale = scale;
        }

        /// <summary>
        /// Occurs when the user moves the mouse while over the control.
        /// </summary>
        /// <param name="sender">The originator of this event.</param>
        /// <param name="e">Context sensitive event arguments.</param>
        private void OnControlMouseMove(object sender, MouseEventArgs e)
        {
            if (this.currentManipulation == Operation.None)
            {
                // If no manipulation currently active then exit now.
                return;
            }

            // Obtain a reference to the control container. This container will eitherbe
            // invisible or visible depending on if the control is in an active state or not.
            this.controlContainer.Opacity = 1.0;

            // Make sure we know the precise position of this mouse during the move operation.
            var position = e.GetPosition(this);

            Operation currentManip = this.currentManipulation;

            switch (currentManip)
            {
                case Operation.Rotate:
                    {
                        // We're rotating in the direction that the mouse has moved -- using some
                        // trigonometry calculate the rotation between the current mouse position
                        // and our last known position.
                        double rotation = this.CalculateNewRotation(position);

                        // Change the rotation property of the control. Application logic is state aware within
                        // this call.
                        this.ChangeRotation(rotation);

                        // Record the new last known position.
                        this.startOfMouseMove = position;
                        break;
                    }
                case Operation.Size:
                    {
                        double scale = this.CalculateNewScalePercentage(position);
                        // Results at or below 0 come from a pointer inside the control's ellipse
                        // and are not applied, but the last position is still updated.
                        if ((scale > 0.0))
                        {
                            // Change the overall size
                            this.ChangeSize(scale);
                        }

                        // Record the new last known position.
                        startOfMouseMove = position;
                        break;
                    }
                case Operation.TL_Move:
                    if (startOfMouseMove == null)
                    {
                        startOfMouseMove = new Point(position.X, position.Y);
                    }

                    double xDif = position.X - startOfMouseMove.Value.X;
                    double yDif = position.Y - startOfMouseMove.Value.Y;
                    this.ChangeLocation(xDif, yDif);
                    break;

                case Operation.TL_X:
                    if (startOfMouseMove == null)
                    {
                        startOfMouseMove = new Point(position.X, position.Y);
                    }

                    double xDifGreater = position.X - startOfMouseMove.Value.X;
                    // Width is changed only while it stays above 1.0, which keeps the parent from
                    // collapsing to zero or a negative width.
                    if ((((FrameworkElement)this.Parent).Width + (xDifGreater)) > 1.0)
                    {
                        var itemToChangeW = (FrameworkElement)this.Parent;
                        itemToChangeW.Width = itemToChangeW.Width + (xDifGreater);
                    }
                    break;
                // Dragging the left edge: the width shrinks by the same dx that the control is
                // moved by, so the right edge stays where it is.
                case Operation.TL_XLess:
                    if (startOfMouseMove == null)
                    {
                        startOfMouseMove = new Point(position.X, position.Y);
                    }

                    double xDifLess = position.X - startOfMouseMove.Value.X;
                    if ((((FrameworkElement)this.Parent).Width - (xDifLess)) > 1.0)
                    {
                        var itemToChangeW = (FrameworkElement)this.Parent;
                        itemToChangeW.Width = itemToChangeW.Width - (xDifLess);
                    }

                    ChangeLocation(xDifLess, 0);
                    break;
            }

            // Record the new last known position.
            startOfMouseMove = position;
        }

        /// <summary>
        /// Occurs when the user depresses the left mouse button over the Rotate
        /// controls.
        /// </summary>
        /// <param name="sender">The originator of this event.</param>
        /// <param name="e">Context sensitive event arguments.</param>
        private void OnRotateControlsMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // Depict that we started off this move operation by rotating the control on screen.
            this.startOfMouseMove = e.GetPosition(this);
            // Capturing the mouse keeps MouseMove and MouseLeftButtonUp arriving even when the
            // pointer leaves the control during the drag.
            this.CaptureMouse();
            this.currentManipulation = Operation.Rotate;
        }

        /// <summary>
        /// Occurs when the user depresses the left mouse button over the Sizing
        /// controls.
        /// </summary>
        /// <param name="sender">The originator of this event.</param>
        /// <param name="e">Context sensitive event arguments.</param>
        private void OnSizingControlsMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // Depict that we started off this move operation by resizing the control on screen.
            this.startOfMouseMove = e.GetPosition(this);
            // A press left of the control's own origin (negative X) drags the left edge. Any other
            // press drags the right edge.
            this.currentManipulation = (this.startOfMouseMove.Value.X < 0) ? Operation.TL_XLess : Operation.TL_X;
            this.CaptureMouse();
        }

        /// <summary>
        /// Occurs when the user depresses the left mouse button over the Scale
        /// controls.
        /// </summary>
        /// <param name="sender">The originator of this event.</param>
        /// <param name="e">Context sensitive event arguments.</param>
        private void OnScaleControlsMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // Depict that we started off this move operation by sizing the control on screen.
            this.startOfMouseMove = e.GetPosition(this);
            this.CaptureMouse();
            this.currentManipulation = Operation.Size;
        }

        /// <summary>
        /// Occurs when the user depresses the left mouse button over the Move
        /// controls.
        /// </summary>
        /// <param name="sender">The originator of this event.</param>
        /// <param name="e">Context sensitive event arguments.</param>
        private void OnMoveControlsMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // Depict that we started off this move operation by dragging the control on screen.
            this.startOfMouseMove = e.GetPosition(this);
            this.CaptureMouse();
            this.currentManipulation = Operation.TL_Move;
        }

        /// <summary>
        /// Occurs when the user releases the left mouse button over the control.
        /// </summary>
        /// <param name="sender">The originator of this event.</param>
        /// <param name="e">Context sensitive event arguments.</param>
        private void OnControlMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            // Obtain a reference to the control container. This container will either be
            // invisible or visible depending on if the control is in an active state or not.
            this.controlContainer.Opacity = 1.0f;

            double offset;
            switch (this.currentManipulation)
            {
                case Operation.Size:
                    if (this.Changed != null)
                    {
                        this.Changed(this, new EventArgs<Operation, double, double>(Operation.Size, this.Scale, 0));
                    }
                    break;
                case Operation.Rotate:
                    if (this.Changed != null)
                    {
                        this.Changed(this, new EventArgs<Operation, double, double>(Operation.Rotate, this.Rotation, 0));
                    }
                    break;
                // During the drag only Canvas.Left and Top were changed. Here that offset is
                // folded into X and Y, and Canvas.Left and Top are reset to 0, so X and Y hold the
                // position that is reported and the next drag starts from a zero offset.
                case Operation.TL_Move:
                    offset = Canvas.GetLeft(this);
                    if (!offset.Equals(0.0))
                    {
                        double valAdj = this.X;
                        // Turns the unset marker into 0 so that adding the offset does not start
                        // from Double.MinValue.
                        if (valAdj.Equals(Double.MinValue))
                        {
                            valAdj = 0;
                        }
                        valAdj = valAdj + Canvas.GetLeft(this);
                        this.X = valAdj;
                        Canvas.SetLeft(this, 0);
                    }
                    

                    offset = Canvas.GetTop(this);
                    if (!offset.Equals(0.0))
                    {
                        double valAdj = this.Y;
                        if (valAdj.Equals(Double.MinValue))
                        {
                            valAdj = 0;
                        }
                        valAdj = valAdj + Canvas.GetTop(this);
                        this.Y = valAdj;
                        Canvas.SetTop(this, 0);
                    }

                    if (this.Changed != null)
                    {
                        double x = this.X;
                        double y = this.Y;
                        this.Changed(this, new EventArgs<Operation, double, double>(Operation.TL_Move, x, y));
                    }
                    break;

                // TL_X reports (parent width, 0). TL_XLess reports (parent width, X) because it
                // also moves the control.
                case Operation.TL_X:
                    if (this.Changed != null)
                    {
                        this.Changed(this, new EventArgs<Operation, double, double>(this.currentManipulation, ((FrameworkElement)this.Parent).Width, 0));
                    }
                    break;
                case Operation.TL_XLess:
                    offset = Canvas.GetLeft(this);
                    if (!offset.Equals(0.0))
                    {
                        double valAdj = this.X;
                        if (valAdj.Equals(Double.MinValue))
                        {
                            valAdj = 0;
                        }
                        valAdj = valAdj + Canvas.GetLeft(this);
                        this.X = valAdj;
                        Canvas.SetLeft(this, 0);
                    }
                    if (this.Changed != null)
                    {
                        this.Changed(this, new EventArgs<Operation, double, double>(this.currentManipulation, ((FrameworkElement)this.Parent).Width, this.X));
                    }
                    break;
            }

            // The reset must come before the capture is released so that any move event raised by
            // the release is ignored.
            this.currentManipulation = Operation.None;

            // Don't forget to release the mouse.
            Mouse.Capture(null);
        }

        /// <summary>
        /// Occurs when the mouse cursor leaves the control.
        /// </summary>
        /// <param name="sender">The originator of this event.</param>
        /// <param name="e">Context sensitive event arguments.</param>
        private void OnControlMouseLeave(object sender, MouseEventArgs e)
        {
            // While fewer than two hide tasks are pending, the container is hidden after a delay
            // so the handles stay briefly visible. Once two or more are pending, it is hidden at
            // once and listeners are told straight away.
            if (taskCounter < 2)
            {
                this.tokenSource = new CancellationTokenSource();
                var task = Task.Factory.StartNew(() => this.HideContainerDelay(), this.tokenSource.Token);
            }
            else
            {
                this.controlContainer.Visibility = Visibility.Hidden;
                if (this.VisibilityChanged != null)
                {
                    this.VisibilityChanged(this, new EventArgs<bool>(false));
                }
            }
        }

        /// <summary>
        /// Occurs when the mouse cursor enters the control.
        /// </summary>
        /// <param name="sender">The originator of this event.</param>
        /// <param name="e">Context sensitive event arguments.</param>
        void OnControlMouseEnter(object sender, MouseEventArgs e)
        {
            // While two or more delayed hides are pending anywhere, entering the control does
            // nothing. The handles are not shown and VisibilityChanged is not raised.
            if (LabelControl.taskCounter > 1)
            {
                return;
            }

            // Cancels this control's own pending hide so that re-entering keeps the handles on
            // screen.
            if (this.isTaskRunning == true)
            {
                this.tokenSource.Cancel();
            }
            // A Logo with no Canvas parent returns here, before the parent's children are
            // enumerated below.
            if (this.Kind == LabelKind.Logo && (Canvas)this.Parent == null) { return; }

            // Restore visibility
            this.controlContainer.Visibility = Visibility.Visible;
            // Page labels and labels without an Id are reported to OnControlFocused.
            if (this.kind == LabelKind.Page || this.Id == Guid.Empty)
            {
                OnControlFocused(this);
            }

            // Hide all other resize containers.

            var controls = ((Canvas)this.Parent).Children.OfType<LabelControl>();
            foreach (LabelControl control in controls)
            {
                // Text labels always keep their handles visible. Canvas-content labels show their
                // handles (opacity 1) only when IsCollisionControl is true for this control, and
                // they stay in the layout at opacity 0 otherwise.
                if ((FrameworkElement)control.Content is TextBlock)
                {
                    control.controlContainer.Visibility = Visibility.Visible;
                    continue;
                }
                if ((FrameworkElement)control.Content is Canvas)
                {
                    control.controlContainer.Opacity = (control.IsCollisionControl(this)) ? 1.0f : 0.0f;
                    continue;
                }
            }

            if (this.VisibilityChanged != null)
            {
                this.VisibilityChanged(this, new EventArgs<bool>(true));
            }
        }

        /// <summary>
        /// A new menu is built on every right-click. It is attached to the handle container only
        /// when it has at least one item. Marking the event handled then stops the right-click from
        /// going further.
        /// </summary>
        void OnControlMouseRightButtonDown(object sender, MouseButtonEventArgs e)
        {
            var cMenu = new ContextMenu();
            var menu = new Menu();
            cMenu.Items.Add(menu);

            if (this.kind != LabelKind.Logo)
            {
                // Add Context menu handlers
                int lockLevel = Helpers.LockMutex.LockLevel;
                // The popup is captioned with the current LockLevel. Its buttons "0" to "3" set
                // Rotation to 0, 90, 180 and 270 degrees.
                var lockPopup = new PopupButton { Content = lockLevel.ToString() };
                var menuItem = new Menu();
                lockPopup.PopupContent = menuItem;
                menu.Items.Add(lockPopup);

                var lock0 = new Button { Content = "0" };
                lock0.Click += rotate0_Click;
                menuItem.Items.Add(lock0);

                var lock1 = new Button { Content = "1" };
                lock1.Click += rotate90_Click;
                menuItem.Items.Add(lock1);

                var lock2 = new Button { Content = "2" };
                lock2.Click += rotate180_Click;
                menuItem.Items.Add(lock2);

                var lock3 = new Button { Content = "3" };
                lock3.Click += rotate270_Click;
                menuItem.Items.Add(lock3);
            }

            if (this.kind == LabelKind.Logo || this.printMode == PrintMode.IOPrinter)

            {
                // Page options appear only for labels without an Id. DataContext must then be a
                // PageControl, or the cast throws.
                if (Guid.Equals(this.id, Guid.Empty))
                {
                    menu.Items.Add(new Button() { Content = "Page Control Options" });
                    menu.Items.Add(new Button() { Content = ((PageControl)this.DataContext).PageSortField.ToString() });
                }
            }

            if (menu.Items.Count > 0)
            {
                this.controlContainer.ContextMenu = cMenu;
                if (e != null)
                {
                    e.Handled = true;
                }
            }
        }

        /// <summary>
        /// Runs on a thread-pool task started from OnControlMouseLeave and hides the handle
        /// container after a delay unless cancelled. The static taskCounter counts pending hide
        /// tasks across every LabelControl, and the mouse handlers read it to decide whether to
        /// start another delayed hide or act at once.
        /// </summary>
        private void HideContainerDelay()
        {
            try
            {
                // Flag
                this.isTaskRunning = true;
                // Add the current task to the counter
                int currCount = Interlocked.Increment(ref LabelControl.taskCounter);

                // Wait 2 seconds before removing the container
                for (var i = 0; i <= 4; i++)
                {
                    Task.Delay(500).Wait();
                    if (this.tokenSource.IsCancellationRequested)
                    {
                        // Another task canceled this one
                        break;
                    }
                }
                // The token is checked again so that a cancel arriving after the last wait still
                // keeps the container visible.
                if (!this.tokenSource.IsCancellationRequested)
                {
                    // The container is a WPF element owned by the UI thread, so the hide must be
                    // marshalled through its Dispatcher rather than run on this pool thread.
                    this.controlContainer.Dispatcher.Invoke(new Action(HideContainer));
                }
            }
            catch (OperationCanceledException)
            {
            }
            finally
            {
                // Flag
                this.isTaskRunning = false;
                // Remove this task from the task counter
                int currCount = Interlocked.Decrement(ref LabelControl.taskCounter);

            }
        }

        private void HideContainer()
        {
            // Remove visibility
            this.controlContainer.Visibility = Visibility.Hidden;
            if (this.VisibilityChanged != null)
            {
                this.VisibilityChanged(this, new EventArgs<bool>(false));
            }
        }

        /// <summary>
        /// Each preset sets an absolute angle, replacing any rotation built up by dragging, and
        /// reports it the same way a finished rotate drag does.
        /// </summary>
        void rotate0_Click(object o, ExecuteRoutedEventArgs args)
        {
            this.Rotation = 0.0;
            if (this.Changed != null)
            {
                this.Changed(this, new EventArgs<Operation, double, double>(Operation.Rotate, this.Rotation, 0));
            }
        }

        void rotate90_Click(object o, ExecuteRoutedEventArgs args)
        {
            this.Rotation = 90.0;
            if (this.Changed != null)
            {
                this.Changed(this, new EventArgs<Operation, double, double>(Operation.Rotate, this.Rotation, 0));
            }
        }
        void rotate180_Click(object o, ExecuteRoutedEventArgs args)
        {
            this.Rotation = 180.0;
            if (this.Changed != null)
            {
                this.Changed(this, new EventArgs<Operation, double, double>(Operation.Rotate, this.Rotation, 0));
            }
        }
        void rotate270_Click(object o, ExecuteRoutedEventArgs args)
        {
            this.Rotation = 270.0;
            if (this.Changed != null)
            {
                this.Changed(this, new EventArgs<Operation, double, double>(Operation.Rotate, this.Rotation, 0));
            }
        }
        #endregion Methods
    }
}

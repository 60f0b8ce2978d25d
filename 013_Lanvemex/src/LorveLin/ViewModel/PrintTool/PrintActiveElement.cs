/*
 * Draws an editable straight line from (X1,Y1) to (X2,Y2) on a parent Canvas, with optional
 * arrowheads at either end, and lets the user drag one endpoint or, with Ctrl held, the whole
 * line. The geometry is rebuilt from the dependency properties each time DefiningGeometry is read,
 * reusing one PathGeometry and three PathFigure objects made in the constructor. Mouse handling
 * works only while CopyPasteExtensions.ActiveTool is set. A left press picks what to drag and
 * captures the mouse, moves update the coordinates, and release frees the capture and raises
 * OnArrowChanged. A right press builds a context menu to choose arrow ends, copy arrows to item
 * layouts, or raise DeleteButtonClick.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Shapes;
using ActiproSoftware.Windows.Controls.Ribbon.Controls;
using Lanvemex.Components.Data.PatternData.PrintData;
using Lanvemex.Components.UI.CommonResources.Helpers;
using Canvas = System.Windows.Controls.Canvas;

namespace LorveLin.ViewModel.PrintTool
{
    internal sealed class PrintActiveElement : Shape
    {
        /// <summary>
        /// Fixed at construction and exposed read-only through Id; nothing in this class compares
        /// or changes it.
        /// </summary>
        private readonly Guid m_id;

        public Guid Id { get { return m_id; } }

        #region ClipboardActions

        private EventHandler m_activitystarthandler;

        public EventHandler ActivityStartHandler
        {
            get { return m_activitystarthandler; }
            set { m_activitystarthandler = value; }
        }

        /// <summary>
        /// Raised with empty arguments by the Delete entry of the context menu; the element does
        /// not remove itself from its canvas, so a subscriber has to.
        /// </summary>
        public event EventHandler DeleteButtonClick;

        /// <summary>
        /// handler gets called after the arrow has been changed (dragged, moved , type, ...)
        /// </summary>
        public event EventHandler OnArrowChanged;

        #endregion ClipboardActions

        #region Viewmodel -> View Binding Properties

        /// <summary>
        /// Angle in degrees passed to Matrix.Rotate, and the full opening between the two wings of
        /// an arrowhead: each wing is turned by half of it to either side of the line.
        /// AffectsRender makes a change redraw the element.
        /// </summary>
        public static readonly DependencyProperty ArrowAngleProperty = DependencyProperty.Register("ArrowAngle", typeof(double), typeof(PrintActiveElement), new FrameworkPropertyMetadata(1.0, FrameworkPropertyMetadataOptions.AffectsRender));

        public double ArrowAngle
        {
            get { return (double) GetValue(ArrowAngleProperty); }
            set { SetValue(ArrowAngleProperty, value); }
        }

        // Use a static here. will help future elements to have the right arrow end type.
        private static PrintArrowEnds printarrowendtoupdate = PrintArrowEnds.None;

        /// <summary>
        /// Flag value tested with bitwise AND in DefiningGeometry, so Start, End, both or None
        /// decide which arrowheads are drawn.
        /// </summary>
        public static readonly DependencyProperty ArrowEndsProperty = DependencyProperty.Register("ArrowEnds", typeof(PrintArrowEnds), typeof(PrintActiveElement), new FrameworkPropertyMetadata(PrintArrowEnds.None, FrameworkPropertyMetadataOptions.AffectsRender));

        public PrintArrowEnds ArrowEnds
        {
            get { return (PrintArrowEnds) GetValue(ArrowEndsProperty); }
            set { SetValue(ArrowEndsProperty, value); }
        }

        /// <summary>
        /// Length of each arrowhead wing in canvas units: AddArrowSegment normalizes the line
        /// direction and multiplies it by this value.
        /// </summary>
        public static readonly DependencyProperty ArrowLengthProperty = DependencyProperty.Register("ArrowLength", typeof(double), typeof(PrintActiveElement), new FrameworkPropertyMetadata(1.0, FrameworkPropertyMetadataOptions.AffectsRender));

        public double ArrowLength
        {
            get { return (double) GetValue(ArrowLengthProperty); }
            set { SetValue(ArrowLengthProperty, value); }
        }

        /// <summary>
        /// When true, each arrowhead figure is closed, which adds the side between the two wing
        /// tips and makes a triangle.
        /// </summary>
        public static readonly DependencyProperty IsArrowClosedProperty = DependencyProperty.Register("IsArrowClosed", typeof(bool), typeof(PrintActiveElement), new FrameworkPropertyMetadata(false, FrameworkPropertyMetadataOptions.AffectsRender));

        public bool IsArrowClosed
        {
            get { return (bool) GetValue(IsArrowClosedProperty); }
            set { SetValue(IsArrowClosedProperty, value); }
        }

        /// <summary>
        /// Start point X in the parent canvas's coordinates; the mouse handlers write pointer
        /// positions taken relative to that canvas, and AffectsRender redraws the line live while
        /// dragging.
        /// </summary>
        public static readonly DependencyProperty X1Property = DependencyProperty.Register("X1", typeof(double), typeof(PrintActiveElement), new FrameworkPropertyMetadata(0.0, FrameworkPropertyMetadataOptions.AffectsRender));

        public double X1
        {
            get { return (double) GetValue(X1Property); }
            set { SetValue(X1Property, value); }
        }

        /// <summary>
        /// End point X; it moves on its own with an End drag and together with the start during a
        /// Ctrl drag.
        /// </summary>
        public static readonly DependencyProperty X2Property = DependencyProperty.Register("X2", typeof(double), typeof(PrintActiveElement), new FrameworkPropertyMetadata(0.0, FrameworkPropertyMetadataOptions.AffectsRender));

        public double X2
        {
            get { return (double) GetValue(X2Property); }
            set { SetValue(X2Property, value); }
        }

        /// <summary>
        /// Start point Y, paired with X1 in every hit test and move.
        /// </summary>
        public static readonly DependencyProperty Y1Property = DependencyProperty.Register("Y1", typeof(double), typeof(PrintActiveElement), new FrameworkPropertyMetadata(0.0, FrameworkPropertyMetadataOptions.AffectsRender));

        public double Y1
        {
            get { return (double) GetValue(Y1Property); }
            set { SetValue(Y1Property, value); }
        }

        /// <summary>
        /// End point Y, paired with X2 in every hit test and move.
        /// </summary>
        public static readonly DependencyProperty Y2Property = DependencyProperty.Register("Y2", typeof(double), typeof(PrintActiveElement), new FrameworkPropertyMetadata(0.0, FrameworkPropertyMetadataOptions.AffectsRender));

        public double Y2
        {
            get { return (double) GetValue(Y2Property); }
            set { SetValue(Y2Property, value); }
        }

        #endregion Viewmodel -> View Binding Properties

        #region Constructor

        /// <summary>
        /// Sets device-pixel snapping and layout rounding, then builds the reusable figures.
        /// AddArrowSegment relies on each arrow figure's first segment being a PolyLineSegment.
        /// </summary>
        public PrintActiveElement(Guid id)
        {
            m_id = id;
            SnapsToDevicePixels = true;
            ClipToBounds = false;
            SetValue(UseLayoutRoundingProperty, true);
            SetValue(TextOptions.TextFormattingModeProperty, TextFormattingMode.Display);
            // A new element starts with the static arrow-end value last picked in any element's
            // context menu (None until a choice is made), so new lines inherit the most recent
            // choice.
            ArrowEnds = printarrowendtoupdate;
            // Made once and refilled on every DefiningGeometry read, so these objects are changed
            // in place rather than replaced.
            m_geom = new PathGeometry();
            m_mainfigure = new PathFigure();
            m_segment = new PolyLineSegment();
            m_mainfigure.Segments.Add(m_segment);
            m_startfigure = new PathFigure();
            var seg1 = new PolyLineSegment();
            m_startfigure.Segments.Add(seg1);
            m_endfigure = new PathFigure();
            var seg2 = new PolyLineSegment();
            m_endfigure.Segments.Add(seg2);
        }

        #endregion Constructor

        #region Private Components

        private readonly PathGeometry m_geom;
        private readonly PathFigure m_mainfigure;
        private readonly PathFigure m_startfigure;
        private readonly PathFigure m_endfigure;
        private readonly PolyLineSegment m_segment;
        /// <summary>
        /// True from a recognised left press until the release handler runs; OnMouseMove does
        /// nothing while it is false.
        /// </summary>
        private bool m_moved;
        /// <summary>
        /// Which part a drag moves; its default is Start, but it is read only while m_moved is
        /// true.
        /// </summary>
        private HitTestState m_hittesting;
        /// <summary>
        /// Pointer position at the press, relative to the parent canvas; only the Ctrl whole-line
        /// move uses it, as the origin of the offset.
        /// </summary>
        private Point m_startpoint;
        /// <summary>
        /// Start and end snapshots are set only in the Ctrl branch, so each move applies the total
        /// offset since the press to the original endpoints and the line does not drift.
        /// </summary>
        private Point m_start;
        private Point m_end;
        #endregion Private Components

        #region Shape implementation

        /// <summary>
        /// Each read clears the figure list and adds the main line first, then any arrowheads. With
        /// the single point added below, the End arrow's start is the main figure's StartPoint.
        /// </summary>
        protected override Geometry DefiningGeometry
        {
            get
            {
                m_geom.Clear();

                m_mainfigure.StartPoint = new Point(X1, Y1);
                m_segment.Points.Clear();
                m_segment.Points.Add(new Point(X2, Y2));

                m_geom.Figures.Add(m_mainfigure);
                if(m_segment.Points.Count > 0)
                {
                    if((ArrowEnds & PrintArrowEnds.Start) == PrintArrowEnds.Start)
                    {
                        var start =  m_mainfigure.StartPoint;
                        var end = m_segment.Points[0];
                        // The arguments are swapped so the arrow tip sits at (X1,Y1) and its wings
                        // point back along the line toward (X2,Y2).
                        m_geom.Figures.Add(AddArrowSegment(m_startfigure, end, start));
                    }

                    if ((ArrowEnds & PrintArrowEnds.End) == PrintArrowEnds.End)
                    {
                        Point start;
                        if (m_segment.Points.Count == 1) start = m_mainfigure.StartPoint;
                        else start = m_segment.Points[m_segment.Points.Count - 2];
                        Point end = m_segment.Points[m_segment.Points.Count - 1];
                        m_geom.Figures.Add(AddArrowSegment(m_endfigure, start, end));
                    }
                }
                                
                return m_geom;
            }
        }

        /// <summary>
        /// Acts only when the tool is active and the pointer is over the line. Positions are read
        /// relative to Parent cast to Canvas, so the element is expected to be a direct child of a
        /// Canvas.
        /// </summary>
        protected override void OnMouseLeftButtonDown(MouseButtonEventArgs e)
        {
            if (CopyPasteExtensions.ActiveTool && IsMouseOver)
            {
                m_startpoint = e.GetPosition((Canvas) Parent);
                // An 8 by 8 box centred on the press: a press at (100,50) grabs an endpoint lying
                // within x 96 to 104 and y 46 to 54.
                var rect = new Rect(m_startpoint.X - 4, m_startpoint.Y - 4, 8, 8);

                // Ctrl wins over the endpoint tests, and the start is tested before the end, so if
                // both endpoints fall in the box the start is dragged. A press away from both
                // endpoints without Ctrl starts no drag.
                if (Keyboard.IsKeyDown(Key.LeftCtrl) || Keyboard.IsKeyDown(Key.RightCtrl))
                {
                    m_hittesting = HitTestState.All;
                    m_start = new Point(X1, Y1);
                    m_end = new Point(X2, Y2);
                    m_moved = true;
                    // Capture keeps move and release events coming to this element after the
                    // pointer leaves the thin stroke during a drag.
                    CaptureMouse();
                }
                else if (rect.Contains(new Point(X1, Y1)))
                {
                    m_hittesting = HitTestState.Start;
                    m_moved = true;
                    CaptureMouse();
                }
                else if (rect.Contains(new Point(X2, Y2)))
                {
                    m_hittesting = HitTestState.End;
                    m_moved = true;
                    CaptureMouse();
                }
            }
            base.OnMouseLeftButtonDown(e);
        }

        /// <summary>
        /// Start and End drags put the endpoint exactly at the pointer, so it snaps up to 4 units
        /// onto the cursor. For All, take a line from (0,0) to (20,0) pressed at (10,10): moving to
        /// (15,12) gives an offset of (5,2), and the line becomes (5,2) to (25,2).
        /// </summary>
        protected override void OnMouseMove(MouseEventArgs e)
        {
            if (m_moved)
            {
                switch (m_hittesting)
                {
                    case HitTestState.End:
                        {
                            Point newend = e.GetPosition((Canvas)Parent);
                            X2 = newend.X;
                            Y2 = newend.Y;
                            break;
                        }
                    case HitTestState.Start:
                        {
                            Point newstart = e.GetPosition((Canvas)Parent);
                            X1 = newstart.X;
                            Y1 = newstart.Y;
                            break;
                        }
                    case HitTestState.All:
                        {
                            Point newpos = e.GetPosition((Canvas)Parent);
                            double movex = newpos.X - m_startpoint.X;
                            double movey = newpos.Y - m_startpoint.Y;
                            X1 = m_start.X + movex;
                            Y1 = m_start.Y + movey;
                            X2 = m_end.X + movex;
                            Y2 = m_end.Y + movey;
                            break;
                        }


                }
            }
            base.OnMouseMove(e);
        }
        

        /// <summary>
        /// Records this element as the hovered shape in the shared CopyPasteExtensions state;
        /// OnMouseLeave clears it to null.
        /// </summary>
        protected override void OnMouseEnter(MouseEventArgs e)
        {
            CopyPasteExtensions.ShapeMouseOver(this);
            base.OnMouseEnter(e);
        }

        protected override void OnMouseLeave(MouseEventArgs e)
        {
            CopyPasteExtensions.ShapeMouseOver(null);
            base.OnMouseLeave(e);
        }

        /// <summary>
        /// OnArrowChanged is raised on every release that meets this condition, whether or not the
        /// press started a drag.
        /// </summary>
        protected override void OnMouseLeftButtonUp(MouseButtonEventArgs e)
        {
            if(CopyPasteExtensions.ActiveTool && IsMouseOver)
            {
                m_moved = false;
                ReleaseMouseCapture();
                if(OnArrowChanged != null)
                {
                    OnArrowChanged(this, EventArgs.Empty);
                }
            }
            base.OnMouseLeftButtonUp(e);
        }

        /// <summary>
        /// A new context menu is built on each right press while the tool is active, using the
        /// preview event so it runs before the normal right-button handling.
        /// </summary>
        protected override void OnPreviewMouseRightButtonDown(MouseButtonEventArgs e)
        {
            if (CopyPasteExtensions.ActiveTool)
            {
                CreateContextMenu();
            }
            base.OnPreviewMouseRightButtonDown(e);
        }

        /// <summary>
        /// Which part of the line a left-button drag moves.
        /// </summary>
        private enum HitTestState
        {
            Start = 0,
            End = 1,
            All = 2,
        }
        #endregion Shape implementation

        #region Helpers
        

        /// <summary>
        /// Returns the figure with three points: the first wing tip, the arrow tip at end, then the
        /// second wing tip. For a line from (0,0) to (10,0) with ArrowLength 5 and ArrowAngle 60,
        /// dir is (-5,0). Turning it by +30 and -30 degrees gives wing tips near (5.67,-2.5) and
        /// (5.67,2.5) around the tip (10,0).
        /// </summary>
        private PathFigure AddArrowSegment(PathFigure figure, Point start, Point end)
        {
            Matrix mytransmatrix = new Matrix();

            // direction from the end back to the start, scaled to the arrow length
            var dir = start - end;
            dir.Normalize();
            dir = dir*ArrowLength;

            // If the figure has no PolyLineSegment first, it is returned unchanged; every figure
            // made in the constructor has one.
            var seg = figure.Segments.FirstOrDefault() as PolyLineSegment;

            if (seg != null)
            {
                // Old wing points are removed because the same figure is refilled on every
                // geometry read.
                seg.Points.Clear();
                // A new Matrix starts as identity and Rotate builds on it, so the later
                // -ArrowAngle rotation leaves a net -ArrowAngle/2, mirroring the first wing.
                mytransmatrix.Rotate(ArrowAngle / 2);
                figure.StartPoint = (end + (dir*mytransmatrix));
                seg.Points.Add(end);
                mytransmatrix.Rotate(-1*ArrowAngle);
                seg.Points.Add(end + (dir*mytransmatrix));
                figure.IsClosed = IsArrowClosed;
            }
            return figure;
        }

        /// <summary>
        /// The four arrow-type buttons are checked against the static last-chosen value, not this
        /// element's own ArrowEnds. Labels come from LanvemexTranslation by key.
        /// </summary>
        private void CreateContextMenu()
        {
            // Context Menu
            ContextMenu contextmenu = new ContextMenu();

            // Line only
            Menu subline = new Menu();
            Button type0 = new Button { Label = (LanvemexTranslation.Singleton["PrintPreview.ArrowEditControl.IDC_STATIC_LINE_WO_ARROW"]).ToString(), IsChecked = (printarrowendtoupdate == PrintArrowEnds.None) };
            type0.Execute += arrow_only;
            subline.Items.Add(type0);

            Button type1 = new Button { Label = (LanvemexTranslation.Singleton["PrintPreview.ArrowEditControl.IDC_STATIC_LINE_WITH_ARROW1"]).ToString(), IsChecked = (printarrowendtoupdate == PrintArrowEnds.Start) };
            type1.Execute += arrow_type1;
            subline.Items.Add(type1);

            Button type2 = new Button { Label = (LanvemexTranslation.Singleton["PrintPreview.ArrowEditControl.IDC_STATIC_LINE_WITH_ARROW2"]).ToString(), IsChecked = (printarrowendtoupdate == PrintArrowEnds.End) };
            type2.Execute += arrow_type2;
            subline.Items.Add(type2);

            Button type3 = new Button { Label = (LanvemexTranslation.Singleton["PrintPreview.ArrowEditControl.IDC_STATIC_LINE_WITH_ARROW1_ARROW2"]).ToString(), IsChecked = (printarrowendtoupdate == (PrintArrowEnds.Start | PrintArrowEnds.End)) };
            type3.Execute += arrow_type3;
            subline.Items.Add(type3);
            contextmenu.Items.Add(subline);

            // The copy entry appears only when a PrintEditChildPanel is a visual ancestor, the
            // same lookup CopyToDefaultLayoutButtonOnClick relies on.
            if (this.FindVisualParent<PrintEditChildPanel>() != null)
            {
                Button copydefaultlayout = new Button { Label = (LanvemexTranslation.Singleton["PrintPreview.ArrowEditControl.IDC_STATIC_COPY_TO_AVAILABLE_ITEM_LAYOUTS"]).ToString() };
                copydefaultlayout.Execute += CopyToDefaultLayoutButtonOnClick;
                contextmenu.Items.Add(copydefaultlayout);
            }

            contextmenu.Items.Add(new MenuSeparator());

            Button delete = new Button {Label = (LanvemexTranslation.Singleton["PrintPreview.ArrowEditControl.IDC_STATIC_DELETE_LINE_WITH_ARROW"]).ToString()};
            delete.Execute += DeleteButtonOnClick;
            contextmenu.Items.Add(delete);

            // show
            this.OpenContextMenu(contextmenu);
        }

        /// <summary>
        /// Does nothing when DeleteButtonClick has no subscribers.
        /// </summary>
        private void DeleteButtonOnClick(object sender, ExecuteRoutedEventArgs e)
        {
            if (DeleteButtonClick != null)
            {
                DeleteButtonClick(this, EventArgs.Empty);
            }
        }


        /// <summary>
        /// Points the shared hovered-shape value at this element for the duration of the view-model
        /// call, then restores whatever was hovered before.
        /// </summary>
        private void CopyToDefaultLayoutButtonOnClick(object sender, ExecuteRoutedEventArgs e)
        {
            var copy = CopyPasteExtensions.LastShapeMouseOver;
            CopyPasteExtensions.ShapeMouseOver(this);
            var myarea = this.FindVisualParent<PrintEditChildPanel>();

            if (myarea != null)
            {
                var vm = myarea.DataContext as PrintChildControlPreviewViewModel;
                if (vm != null)
                {
                    // Maps the panel's selected item type to the printable type whose layouts get
                    // the arrows. Text and any value not listed do nothing, while None first
                    // switches the panel to BitmapInfo and copies there.
                    switch (myarea.PanelType)
                    {
                        case PrintEditChildPanel.SelectedItemsRadioButtonsTypes.BitmapInfo:
                            vm.AddArrowsToPrintableType(PrintableItemTypes.PrintableBitmapInfo);
                            break;
                        case PrintEditChildPanel.SelectedItemsRadioButtonsTypes.BitmapTypeDescription:
                            vm.AddArrowsToPrintableType(PrintableItemTypes.PrintableBitmapDescription);
                            break;
                        case PrintEditChildPanel.SelectedItemsRadioButtonsTypes.BitmapTypeColorchange:
                            vm.AddArrowsToPrintableType(PrintableItemTypes.PrintableCustomizableBitmap);
                            break;
                        case PrintEditChildPanel.SelectedItemsRadioButtonsTypes.BitmapTypeForColorway:
                            vm.AddArrowsToPrintableType(PrintableItemTypes.PrintableBitmapPerColorways);
                            break;

                        case PrintEditChildPanel.SelectedItemsRadioButtonsTypes.InputField01:
                            vm.AddArrowsToPrintableType(PrintableItemTypes.PrintableTextInputField1);
                            break;
                        case PrintEditChildPanel.SelectedItemsRadioButtonsTypes.InputField02:
                            vm.AddArrowsToPrintableType(PrintableItemTypes.PrintableTextInputField2);
                            break;
                        case PrintEditChildPanel.SelectedItemsRadioButtonsTypes.InputField03:
                            vm.AddArrowsToPrintableType(PrintableItemTypes.PrintableTextInputField3);
                            break;
                        case PrintEditChildPanel.SelectedItemsRadioButtonsTypes.InputField04:
                            vm.AddArrowsToPrintableType(PrintableItemTypes.PrintableTextInputField4);
                            break;
                        case PrintEditChildPanel.SelectedItemsRadioButtonsTypes.InputField05:
                            vm.AddArrowsToPrintableType(PrintableItemTypes.PrintableTextInputField5);
                            break;
                        case PrintEditChildPanel.SelectedItemsRadioButtonsTypes.InputField06:
                            vm.AddArrowsToPrintableType(PrintableItemTypes.PrintableTextInputField6);
                            break;
                        case PrintEditChildPanel.SelectedItemsRadioButtonsTypes.InputField07:
                            vm.AddArrowsToPrintableType(PrintableItemTypes.PrintableTextInputField7);
                            break;
                        case PrintEditChildPanel.SelectedItemsRadioButtonsTypes.InputField08:
                            vm.AddArrowsToPrintableType(PrintableItemTypes.PrintableTextInputField8);
                            break;
                        case PrintEditChildPanel.SelectedItemsRadioButtonsTypes.InputField09:
                            vm.AddArrowsToPrintableType(PrintableItemTypes.PrintableTextInputField9);
                            break;
                        case PrintEditChildPanel.SelectedItemsRadioButtonsTypes.InputField10:
                            vm.AddArrowsToPrintableType(PrintableItemTypes.PrintableTextInputField10);
                            break;

                        case PrintEditChildPanel.SelectedItemsRadioButtonsTypes.Logo:
                            vm.AddArrowsToPrintableType(PrintableItemTypes.PrintableLogo);
                            break;
                        case PrintEditChildPanel.SelectedItemsRadioButtonsTypes.PatternInfo:
                            vm.AddArrowsToPrintableType(PrintableItemTypes.PrintableInfo);
                            break;
                        case PrintEditChildPanel.SelectedItemsRadioButtonsTypes.Text:
                            break;
                        case PrintEditChildPanel.SelectedItemsRadioButtonsTypes.None:
                            myarea.PanelType = PrintEditChildPanel.SelectedItemsRadioButtonsTypes.BitmapInfo;
                            vm.AddArrowsToPrintableType(PrintableItemTypes.PrintableBitmapInfo);
                            break;
                    }
                }
            }
            CopyPasteExtensions.ShapeMouseOver(copy);
        }

        /// <summary>
        /// Each arrow_* handler sets this element's ArrowEnds, which redraws it through
        /// AffectsRender, and stores the same value as the static default for new elements and menu
        /// check marks. It then raises OnArrowChanged. This one removes both arrowheads.
        /// </summary>
        void arrow_only(object o, ExecuteRoutedEventArgs args)
        {
            PrintArrowEnds arrowend = PrintArrowEnds.None;
            this.ArrowEnds = arrowend;
            printarrowendtoupdate = arrowend;
            if (OnArrowChanged != null)
            {
                OnArrowChanged(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Draws an arrowhead only at (X1,Y1).
        /// </summary>
        void arrow_type1(object o, ExecuteRoutedEventArgs args)
        {
            PrintArrowEnds arrowend = PrintArrowEnds.Start;
            this.ArrowEnds = arrowend;
            printarrowendtoupdate = arrowend;
            if (OnArrowChanged != null)
            {
                OnArrowChanged(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Draws an arrowhead only at (X2,Y2).
        /// </summary>
        void arrow_type2(object o, ExecuteRoutedEventArgs args)
        {
            PrintArrowEnds arrowend = PrintArrowEnds.End;
            this.ArrowEnds = arrowend;
            printarrowendtoupdate = arrowend;
            if (OnArrowChanged != null)
            {
                OnArrowChanged(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Combines both flags so DefiningGeometry adds arrowheads at both ends.
        /// </summary>
        void arrow_type3(object o, ExecuteRoutedEventArgs args)
        {
            PrintArrowEnds arrowend = PrintArrowEnds.Start | PrintArrowEnds.End;
            this.ArrowEnds = arrowend;
            printarrowendtoupdate = arrowend;
            if (OnArrowChanged != null)
            {
                OnArrowChanged(this, EventArgs.Empty);
            }
        }
        #endregion Helpers
    }
}

/*
 * Drives the ribbon's drawing-tool group. It builds the ribbon commands, tracks which shape tool
 * is checked and whether rectangles, ellipses and polygons are filled or closed, and supplies the
 * 16-pixel icons that show those choices. State comes from three sources: the global status's
 * current drawing (through CurrentDrawingToolChanged and each drawing's Changed event), stored
 * option XML read once in the constructor, and the user's ribbon clicks. Shape-variant commands
 * first switch to the matching tool when needed, then write the option to the active drawing, to
 * the bound properties and back to the stored XML. Setters raise notifications for the icon and
 * derived properties that read them, and Cleanup detaches the handlers and empties the icon cache.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Media;
using System.Xml.Linq;
using ActiproSoftware.Windows.Controls.Ribbon.Input;
using Lanvemex.Components.Business;
using Lanvemex.Components.Business.Drawing;
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData.State;
using Lanvemex.Components.Infrastructure;
using Lanvemex.Components.UI;
using Lanvemex.Components.UI.Dialogs;

namespace Lanvemex.Components.UI.MainWindow
{
    public class DrawingSelectionControlViewModel : ViewModelBase
    {
        /// <summary>
        /// Resolved once in the constructor and used for event wiring and the shape commands; the
        /// GlobalStatus property instead resolves from the container on every read.
        /// </summary>
        private readonly IGlobalStatus globalStatus;
        /// <summary>
        /// Backing fields for the bound flags; the properties add mutual exclusion between the
        /// check flags and icon notifications on top of these fields.
        /// </summary>
        private bool isEllipseChecked;
        private bool isEllipseFilled;
        private bool isPolygonClose;
        private bool isPolygonFilled;
        private bool isPolylineChecked;
        private bool isRectangleChecked;
        private bool isRectangleFilled;
        /// <summary>
        /// Holds the open mirroring dialog; it is non-null from the moment the dialog is shown
        /// until its Closed handler runs, and the command uses this to tell open from closed.
        /// </summary>
        private IMirroringDialog mirroringDialog;
        /// <summary>
        /// Current fill search direction; it keeps the enum's zero value until the active drawing
        /// or the stored options supply one.
        /// </summary>
        private SearchDirectionType searchDirection;
        /// <summary>
        /// Icon cache for FillingSmall, keyed by direction; null results are stored too, so a
        /// direction without an icon is looked up only once. Cleared in Cleanup.
        /// </summary>
        private readonly Dictionary<SearchDirectionType, ImageSource> brushCash = new Dictionary<SearchDirectionType, ImageSource>();
        /// <summary>
        /// Variable for the delete needle command
        /// </summary>
        public ActionRibbonCommand DeleteNeedleCommand { get; set; }

        /// <summary>
        /// Variable for the delete row command
        /// </summary>
        public ActionRibbonCommand DeleteRowCommand { get; set; }
        /// <summary>
        /// Ribbon commands bound by the view; each is created and given its display data in
        /// InitCommands, which the constructor calls.
        /// </summary>
        public ActionRibbonCommand DrawClosedEmptyPolygonCommand { get; set; }
        public ActionRibbonCommand DrawClosedFilledPolygonCommand { get; set; }
        public ActionRibbonCommand DrawEllipseCommand { get; set; }
        public ActionRibbonCommand DrawEmptyEllipseCommand { get; set; }
        public ActionRibbonCommand DrawEmptyRectangleCommand { get; set; }
        public ActionRibbonCommand DrawFilledEllipseCommand { get; set; }
        public ActionRibbonCommand DrawFilledRectangleCommand { get; set; }
        public ActionRibbonCommand DrawFillingCommand { get; set; }
        public ActionRibbonCommand DrawFillingLineCommand { get; set; }
        public ActionRibbonCommand DrawFillingToAllDirectionCommand { get; set; }
        public ActionRibbonCommand DrawFillingToBottomCommand { get; set; }
        public ActionRibbonCommand DrawFillingToLeftAndRightCommand { get; set; }
        public ActionRibbonCommand DrawFillingToLeftCommand { get; set; }
        public ActionRibbonCommand DrawFillingToRightCommand { get; set; }
        public ActionRibbonCommand DrawFillingToTopAndBottomCommand { get; set; }
        public ActionRibbonCommand DrawFillingToTopCommand { get; set; }
        public ActionRibbonCommand DrawingToolMoveShapeCommand { get; set; }
        public ActionRibbonCommand DrawLineCommand { get; set; }
        public ActionRibbonCommand DrawMultiCopyCommand { get; set; }
        public ActionRibbonCommand DrawOpenEmptyPolygonCommand { get; set; }
        public ActionRibbonCommand DrawPencilCommand { get; set; }
        public ActionRibbonCommand DrawPolygonCommand { get; set; }
        public ActionRibbonCommand DrawRectangleCommand { get; set; }
        public ActionRibbonCommand DrawTextCommand { get; set; }
        /// <summary>
        /// Rebuilt on every read because it has no cache; IsEllipseChecked and IsEllipseFilled
        /// raise its notification so the ribbon reads it again.
        /// </summary>
        public ImageSource EllipseSmall { get { return GetImageSourceFromLibrary(IsEllipseFilled ? "EllipseFilledToolOption16" : "EllipseEmptyToolOption16"); } }
        public ImageSource FillingSmall
        {
            get
            {
                ImageSource brush = null;
                // Returns the cached result for the current direction when one exists, including a
                // cached null.
                if (brushCash.ContainsKey(SearchDirection))
                {
                    return brushCash[SearchDirection];
                }

                // Maps each named direction to its icon, for example Up gives the fill-above icon;
                // a value that matches no case at all also leaves brush null.
                switch (SearchDirection)
                {
                    case SearchDirectionType.Undefined:
                        brush = GetImageSourceFromLibrary("DrawMagicWand16");
                        break;
                    case SearchDirectionType.Up:
                        brush = GetImageSourceFromLibrary("FillAboveToolOption16");
                        break;
                    case SearchDirectionType.Down:
                        brush = GetImageSourceFromLibrary("FillBelowToolOption16");
                        break;
                    case SearchDirectionType.Left:
                        brush = GetImageSourceFromLibrary("FillLeftToolOption16");
                        break;
                    case SearchDirectionType.Right:
                        brush = GetImageSourceFromLibrary("FillRightToolOption16");
                        break;

                    case SearchDirectionType.LeftAndRight:
                        brush = GetImageSourceFromLibrary("FillRightAndLeftToolOption16");
                        break;

                    case SearchDirectionType.UpAndDown:
                        brush = GetImageSourceFromLibrary("FillAboveAndBelowToolOption16");
                        break;

                    case SearchDirectionType.All:
                        brush = GetImageSourceFromLibrary("FillAllToolOption16");
                        break;

                    // Mixed flag values such as Left with Up have no icon and leave brush null.
                    case SearchDirectionType.Left | SearchDirectionType.Up:
                    case SearchDirectionType.Left | SearchDirectionType.Down:
                    case SearchDirectionType.Left | SearchDirectionType.Up | SearchDirectionType.Down:
                    case SearchDirectionType.Right | SearchDirectionType.Up:
                    case SearchDirectionType.Right | SearchDirectionType.Down:
                    case SearchDirectionType.Right | SearchDirectionType.Up | SearchDirectionType.Down:
                        break;
                }
                // Caches whatever was chosen, null included, so the switch runs at most once per
                // direction until Cleanup empties the cache.
                brushCash[SearchDirection] = brush;
                return brush;
            }
        }

        /// <summary>
        /// Gets the global status.
        /// </summary>
        public IGlobalStatus GlobalStatus { get { return DependencyInjectionFactory.GetInstance<IGlobalStatus>(); } }

        /// <summary>
        /// Variable for the insert needle command
        /// </summary>
        public ActionRibbonCommand InsertNeedleCommand { get; set; }

        /// <summary>
        /// Variable for the insert command
        /// </summary>
        public ActionRibbonCommand InsertRangeCommand { get; set; }

        /// <summary>
        /// Variable for the insert row command
        /// </summary>
        public ActionRibbonCommand InsertRowCommand { get; set; }

        /// <summary>
        /// Checking one shape tool clears the other two; unchecking leaves the others alone.
        /// Example: IsEllipseChecked = true sets IsPolylineChecked and IsRectangleChecked to false,
        /// and those false assignments stop there because only a true value clears other flags.
        /// </summary>
        public bool IsEllipseChecked
        {
            get
            {
                return isEllipseChecked;
            }
            set
            {
                isEllipseChecked = value;
                if (value)
                {
                    IsPolylineChecked = false;
                    IsRectangleChecked = false;
                }
                // Its own notification is raised after the other two flags are cleared;
                // EllipseSmall is raised as well, though its icon depends only on the filled flag.
                OnAutoPropertyChanged();
                OnPropertyChanged(() => EllipseSmall);
            }
        }

        /// <summary>
        /// Only the ellipse icon follows this flag here; writing to the active drawing and saving
        /// happen in the command handlers.
        /// </summary>
        public bool IsEllipseFilled
        {
            get
            {
                return isEllipseFilled;
            }
            set
            {
                isEllipseFilled = value;
                OnAutoPropertyChanged();
                OnPropertyChanged(() => EllipseSmall);
            }
        }

        /// <summary>
        /// Closed state of the polygon tool; the setter also raises PolygonSmall and the three
        /// derived IsPolygon flags, which compute from it and have no setters of their own.
        /// </summary>
        public bool IsPolygonClose
        {
            get
            {
                return isPolygonClose;
            }
            set
            {
                isPolygonClose = value;
                OnAutoPropertyChanged();
                OnPropertyChanged(() => PolygonSmall);
                OnPropertyChanged(() => IsPolygonClosedEmpty);
                OnPropertyChanged(() => IsPolygonClosedFilled);
                OnPropertyChanged(() => IsPolygonOpenEmpty);
            }
        }

        /// <summary>
        /// Derived flags for the three polygon variants; filled but open makes all three false.
        /// </summary>
        public bool IsPolygonClosedEmpty { get { return IsPolygonClose && !IsPolygonFilled; } }

        public bool IsPolygonClosedFilled { get { return IsPolygonClose && IsPolygonFilled; } }

        /// <summary>
        /// Raises the same set as IsPolygonClose, because every derived polygon flag also reads
        /// this value.
        /// </summary>
        public bool IsPolygonFilled
        {
            get
            {
                return isPolygonFilled;
            }
            set
            {
                isPolygonFilled = value;
                OnAutoPropertyChanged();
                OnPropertyChanged(() => PolygonSmall);
                OnPropertyChanged(() => IsPolygonClosedEmpty);
                OnPropertyChanged(() => IsPolygonClosedFilled);
                OnPropertyChanged(() => IsPolygonOpenEmpty);
            }
        }

        public bool IsPolygonOpenEmpty { get { return !IsPolygonClose && !IsPolygonFilled; } }

        /// <summary>
        /// Polygon tool check flag; it follows the same exclusion rule as IsEllipseChecked and
        /// raises PolygonSmall.
        /// </summary>
        public bool IsPolylineChecked
        {
            get
            {
                return isPolylineChecked;
            }
            set
            {
                isPolylineChecked = value;
                if (value)
                {
                    IsEllipseChecked = false;
                    IsRectangleChecked = false;
                }
                OnAutoPropertyChanged();
                OnPropertyChanged(() => PolygonSmall);
            }
        }

        /// <summary>
        /// Rectangle tool check flag; same exclusion rule, raising RectangleSmall.
        /// </summary>
        public bool IsRectangleChecked
        {
            get
            {
                return isRectangleChecked;
            }
            set
            {
                isRectangleChecked = value;
                if (value)
                {
                    IsEllipseChecked = false;
                    IsPolylineChecked = false;
                }
                OnAutoPropertyChanged();
                OnPropertyChanged(() => RectangleSmall);
            }
        }

        /// <summary>
        /// Filled state of the rectangle tool; only RectangleSmall is refreshed here.
        /// </summary>
        public bool IsRectangleFilled
        {
            get
            {
                return isRectangleFilled;
            }
            set
            {
                isRectangleFilled = value;
                OnAutoPropertyChanged();
                OnPropertyChanged(() => RectangleSmall);
            }
        }

        /// <summary>
        /// Chooses among three icons by filled and closed state: closed and filled, closed and
        /// empty, or open and empty. Filled but open matches no branch and returns null.
        /// </summary>
        public ImageSource PolygonSmall
        {
            get
            {
                ImageSource brush = null;

                if (IsPolygonFilled && IsPolygonClose)
                {
                    brush = GetImageSourceFromLibrary("PolylineClosedFilledToolOption16");
                }
                else if (!IsPolygonFilled && IsPolygonClose)
                {
                    brush = GetImageSourceFromLibrary("PolylineClosedEmptyToolOption16");
                }
                else if (!IsPolygonFilled && !isPolygonClose)
                {
                    brush = GetImageSourceFromLibrary("PolylineOpenToolOption16");
                }

                return brush;
            }
        }

        /// <summary>
        /// Rebuilt on every read like EllipseSmall; a filled rectangle picks the filled icon,
        /// otherwise the empty one.
        /// </summary>
        public ImageSource RectangleSmall { get { return GetImageSourceFromLibrary(IsRectangleFilled ? "RectangleFilledToolOption16" : "RectangleEmptyToolOption16"); } }

        /// <summary>
        /// Setting a direction raises FillingSmall so the ribbon reads the icon again; after the
        /// first read for a direction the icon comes from brushCash.
        /// </summary>
        public SearchDirectionType SearchDirection
        {
            get
            {
                return searchDirection;
            }
            set
            {
                searchDirection = value;
                OnAutoPropertyChanged();
                OnPropertyChanged(() => FillingSmall);
            }
        }
        /// <summary>
        /// Opens the mirroring dialog, or closes it when it is already open.
        /// </summary>
        public ActionRibbonCommand ShowMirroringDialogCommand { get; set; }

        /// <summary>
        /// Order matters. The subscription and the direct handler call sync the flags with the
        /// drawing that is already active, InitCommands then builds the commands, and LoadSettings
        /// runs last so stored option XML overrides the filled, closed and direction values taken
        /// from the drawing.
        /// </summary>
        public DrawingSelectionControlViewModel()
        {
            globalStatus = DependencyInjectionFactory.GetInstance<IGlobalStatus>();
            // Removing before adding keeps this instance subscribed at most once.
            globalStatus.CurrentDrawingToolChanged -= OnCurrecntDrawingToolChanged;
            globalStatus.CurrentDrawingToolChanged += OnCurrecntDrawingToolChanged;
            // Subscribing does not deliver the drawing that is already active, so the handler is
            // called directly; with no active drawing this reaches the fallback branch and clears
            // all three check flags.
            OnCurrecntDrawingToolChanged(this, new EventArgs<IDrawing>(globalStatus.CurrentActiveIDrawing));
            // Commands must exist before the view binds to them; the handler above does not use
            // them.
            InitCommands();
            // Each loader changes a value only when its stored option string is non-empty.
            LoadSettings();
        }

        /// <summary>
        /// Detaches from the global status and from the drawing that is active now; all four
        /// Changed handlers are removed because the drawing's type is not checked here.
        /// </summary>
        public override void Cleanup()
        {
            globalStatus.CurrentDrawingToolChanged -= OnCurrecntDrawingToolChanged;
            if (globalStatus.CurrentActiveIDrawing != null)
            {
                globalStatus.CurrentActiveIDrawing.Changed -= OnDrawingFillingChanged;
                globalStatus.CurrentActiveIDrawing.Changed -= OnDrawingRectangleChanged;
                globalStatus.CurrentActiveIDrawing.Changed -= OnDrawingPolygonChanged;
                globalStatus.CurrentActiveIDrawing.Changed -= OnDrawingCircleChanged;
            }
            // Empties the icon cache; a later FillingSmall read would build it again.
            brushCash.Clear();
            base.Cleanup();
        }

        /// <summary>
        /// Loads a vector icon by name, falls back to the Dummy16 icon when the lookup returns
        /// null, and renders the result as a 16 by 16 bitmap. Every icon property goes through
        /// here.
        /// </summary>
        internal static ImageSource GetImageSourceFromLibrary(string iconName)
        {
            Brush brush = ImageLibrary.LoadVectorGraphic(iconName, false) ?? ImageLibrary.LoadVectorGraphic("Dummy16", false);
            return brush.CreateBitmap(16, 16);
        }
        /// <summary>
        /// Changes only the insert-range direction and keeps whether insertion is on. Example: with
        /// options (true, Left), a call with direction d produces InsertRangeOptions(true, d); with
        /// no options yet it produces (false, d).
        /// </summary>
        internal void SetInsertRangeOptions(StateDirection stateDirection)
        {
            bool isInsertOn = globalStatus.CurrentInsertRangeOptions != null &&
                              globalStatus.CurrentInsertRangeOptions.IsInsertActive;
            // A new options object replaces the old one rather than changing it in place.
            globalStatus.CurrentInsertRangeOptions = new InsertRangeOptions(isInsertOn, stateDirection);
        }

        /// <summary>
        /// Reapplies a command reference's display data to the existing InsertRangeCommand
        /// instance, then raises its notification so bound controls read it again; the constructor
        /// calls it with InsertRangeLeft.
        /// </summary>
        internal void UpdateInsertRangeCommand(CommandTranslationReference lanvemexCommand)
        {
            LanvemexCommands.InitActionRibbonCommandFromLanvemexCommand(lanvemexCommand, InsertRangeCommand);
            OnPropertyChanged(() => InsertRangeCommand);
        }

        /// <summary>
        /// Reads a boolean attribute. A missing attribute, or a value bool.TryParse rejects, gives
        /// false. TryParse ignores case, so the lowercase true and false that SetAttributeValue
        /// writes read back correctly.
        /// </summary>
        private static bool GetInfo(XElement rectangleOptions, string attributeName)
        {
            bool result = false;
            XAttribute attribute = rectangleOptions.Attribute(attributeName);

            if (attribute != null)
            {
                bool.TryParse(attribute.Value, out result);
            }
            return result;
        }

        /// <summary>
        /// True while the active drawing uses its start point as a single hit point; with no active
        /// drawing the null-conditional falls through to false. While it is true, the
        /// tool-selection and insert-range commands report that they cannot run.
        /// </summary>
        private bool GetInfoIfRepetitionModulSizeIsCalculating()
        {
            return GlobalStatus.CurrentActiveIDrawing?.UseStartPointAsSingleHitPoint ?? false;
        }

        /// <summary>
        /// Builds every ribbon command and copies each one's display data from its LanvemexCommands
        /// entry.
        /// </summary>
        private void InitCommands()
        {
            // Tool-selection commands share one pair of handlers and differ only in the reference
            // they pass: execute toggles the active tool, and can-execute also sets the button's
            // checked state.
            DrawPencilCommand = new ActionRibbonCommand(() =>
            {
                OnSelectDrawingToolCommandExecute(LanvemexCommands.DrawPencil);
            }, e => OnSelectDrawingToolCommandCanExecute(e, LanvemexCommands.DrawPencil));
            LanvemexCommands.InitActionRibbonCommandFromLanvemexCommand(LanvemexCommands.DrawPencil, DrawPencilCommand);

            DrawLineCommand = new ActionRibbonCommand(() =>
            {
                OnSelectDrawingToolCommandExecute(LanvemexCommands.DrawLine);
            }, e => OnSelectDrawingToolCommandCanExecute(e, LanvemexCommands.DrawLine));
            LanvemexCommands.InitActionRibbonCommandFromLanvemexCommand(LanvemexCommands.DrawLine, DrawLineCommand);

            DrawTextCommand = new ActionRibbonCommand(() =>
            {
                OnSelectDrawingToolCommandExecute(LanvemexCommands.DrawText);
            }, e => OnSelectDrawingToolCommandCanExecute(e, LanvemexCommands.DrawText));
            LanvemexCommands.InitActionRibbonCommandFromLanvemexCommand(LanvemexCommands.DrawText, DrawTextCommand);

            DrawRectangleCommand = new ActionRibbonCommand(() =>
            {
                OnSelectDrawingToolCommandExecute(LanvemexCommands.DrawRectangle);
            }, e => OnSelectDrawingToolCommandCanExecute(e, LanvemexCommands.DrawRectangle));
            LanvemexCommands.InitActionRibbonCommandFromLanvemexCommand(LanvemexCommands.DrawRectangle, DrawRectangleCommand);

            DrawEllipseCommand = new ActionRibbonCommand(() =>
            {
                OnSelectDrawingToolCommandExecute(LanvemexCommands.DrawEllipse);
            }, e => OnSelectDrawingToolCommandCanExecute(e, LanvemexCommands.DrawEllipse));
            LanvemexCommands.InitActionRibbonCommandFromLanvemexCommand(LanvemexCommands.DrawEllipse, DrawEllipseCommand);

            DrawPolygonCommand = new ActionRibbonCommand(() =>
            {
                OnSelectDrawingToolCommandExecute(LanvemexCommands.DrawPolygon);
            }, e => OnSelectDrawingToolCommandCanExecute(e, LanvemexCommands.DrawPolygon));
            LanvemexCommands.InitActionRibbonCommandFromLanvemexCommand(LanvemexCommands.DrawPolygon, DrawPolygonCommand);

            DrawMultiCopyCommand = new ActionRibbonCommand(() =>
            {
                OnSelectDrawingToolCommandExecute(LanvemexCommands.DrawMultiCopy);
            }, e => OnSelectDrawingToolCommandCanExecute(e, LanvemexCommands.DrawMultiCopy));
            LanvemexCommands.InitActionRibbonCommandFromLanvemexCommand(LanvemexCommands.DrawMultiCopy, DrawMultiCopyCommand);

            DrawFillingCommand = new ActionRibbonCommand(() =>
            {
                OnSelectDrawingToolCommandExecute(LanvemexCommands.DrawFilling);
            }, e => OnSelectDrawingToolCommandCanExecute(e, LanvemexCommands.DrawFilling));
            LanvemexCommands.InitActionRibbonCommandFromLanvemexCommand(LanvemexCommands.DrawFilling, DrawFillingCommand);

            DrawFillingLineCommand = new ActionRibbonCommand(() =>
            {
                OnSelectDrawingToolCommandExecute(LanvemexCommands.DrawFillingLine);
            }, e => OnSelectDrawingToolCommandCanExecute(e, LanvemexCommands.DrawFillingLine));
            LanvemexCommands.InitActionRibbonCommandFromLanvemexCommand(LanvemexCommands.DrawFillingLine, DrawFillingLineCommand);

            DrawingToolMoveShapeCommand = new ActionRibbonCommand(() =>
            {
                OnSelectDrawingToolCommandExecute(LanvemexCommands.DrawingToolMoveShape);
            }, e => OnSelectDrawingToolCommandCanExecute(e, LanvemexCommands.DrawingToolMoveShape));
            LanvemexCommands.InitActionRibbonCommandFromLanvemexCommand(LanvemexCommands.DrawingToolMoveShape, DrawingToolMoveShapeCommand);

            // Shape-variant commands have no can-execute delegate; each switches to the matching
            // tool when needed, then applies its variant.
            DrawEmptyRectangleCommand = new ActionRibbonCommand(OnDrawEmptyRectangleCommandExecute);
            LanvemexCommands.InitActionRibbonCommandFromLanvemexCommand(LanvemexCommands.DrawEmptyRectangle, DrawEmptyRectangleCommand);

            DrawFilledRectangleCommand = new ActionRibbonCommand(OnDrawFilledRectangleCommandExecute);
            LanvemexCommands.InitActionRibbonCommandFromLanvemexCommand(LanvemexCommands.DrawFilledRectangle, DrawFilledRectangleCommand);

            DrawEmptyEllipseCommand = new ActionRibbonCommand(OnDrawEmptyEllipseCommandExecute);
            LanvemexCommands.InitActionRibbonCommandFromLanvemexCommand(LanvemexCommands.DrawEmptyEllipse, DrawEmptyEllipseCommand);

            DrawFilledEllipseCommand = new ActionRibbonCommand(OnDrawFilledEllipseCommandExecute);
            LanvemexCommands.InitActionRibbonCommandFromLanvemexCommand(LanvemexCommands.DrawFilledEllipse, DrawFilledEllipseCommand);

            DrawClosedEmptyPolygonCommand = new ActionRibbonCommand(OnDrawClosedEmptyPolygonCommandExecute);
            LanvemexCommands.InitActionRibbonCommandFromLanvemexCommand(LanvemexCommands.DrawClosedEmptyPolygon, DrawClosedEmptyPolygonCommand);

            DrawClosedFilledPolygonCommand = new ActionRibbonCommand(OnDrawClosedFilledPolygonCommandExecute);
            LanvemexCommands.InitActionRibbonCommandFromLanvemexCommand(LanvemexCommands.DrawClosedFilledPolygon, DrawClosedFilledPolygonCommand);

            DrawOpenEmptyPolygonCommand = new ActionRibbonCommand(OnDrawOpenEmptyPolygonCommandExecute);
            LanvemexCommands.InitActionRibbonCommandFromLanvemexCommand(LanvemexCommands.DrawOpenEmptyPolygon, DrawOpenEmptyPolygonCommand);

            // Each fill-direction command passes its direction to one shared handler; for example
            // TopAndBottom maps to UpAndDown and Top maps to Up.
            DrawFillingToAllDirectionCommand = new ActionRibbonCommand(() => OnDrawFillingDirectionCommandExecute(SearchDirectionType.All));
            LanvemexCommands.InitActionRibbonCommandFromLanvemexCommand(LanvemexCommands.DrawFillingToAllDirection, DrawFillingToAllDirectionCommand);

            DrawFillingToLeftAndRightCommand = new ActionRibbonCommand(() => OnDrawFillingDirectionCommandExecute(SearchDirectionType.LeftAndRight));
            LanvemexCommands.InitActionRibbonCommandFromLanvemexCommand(LanvemexCommands.DrawFillingToLeftAndRight, DrawFillingToLeftAndRightCommand);

            DrawFillingToLeftCommand = new ActionRibbonCommand(() => OnDrawFillingDirectionCommandExecute(SearchDirectionType.Left));
            LanvemexCommands.InitActionRibbonCommandFromLanvemexCommand(LanvemexCommands.DrawFillingToLeft, DrawFillingToLeftCommand);

            DrawFillingToRightCommand = new ActionRibbonCommand(() => OnDrawFillingDirectionCommandExecute(SearchDirectionType.Right));
            LanvemexCommands.InitActionRibbonCommandFromLanvemexCommand(LanvemexCommands.DrawFillingToRight, DrawFillingToRightCommand);

            DrawFillingToTopAndBottomCommand = new ActionRibbonCommand(() => OnDrawFillingDirectionCommandExecute(SearchDirectionType.UpAndDown));
            LanvemexCommands.InitActionRibbonCommandFromLanvemexCommand(LanvemexCommands.DrawFillingToTopAndBottom, DrawFillingToTopAndBottomCommand);

            DrawFillingToTopCommand = new ActionRibbonCommand(() => OnDrawFillingDirectionCommandExecute(SearchDirectionType.Up));
            LanvemexCommands.InitActionRibbonCommandFromLanvemexCommand(LanvemexCommands.DrawFillingToTop, DrawFillingToTopCommand);

            DrawFillingToBottomCommand = new ActionRibbonCommand(() => OnDrawFillingDirectionCommandExecute(SearchDirectionType.Down));
            LanvemexCommands.InitActionRibbonCommandFromLanvemexCommand(LanvemexCommands.DrawFillingToBottom, DrawFillingToBottomCommand);

            // Row and needle editing use the same toggle and check handlers as the drawing tools,
            // so choosing one makes its command the active drawing tool.
            InsertRowCommand = new ActionRibbonCommand(() => OnSelectDrawingToolCommandExecute(LanvemexCommands.InsertRow), e => OnSelectDrawingToolCommandCanExecute(e, LanvemexCommands.InsertRow));
            LanvemexCommands.InitActionRibbonCommandFromLanvemexCommand(LanvemexCommands.InsertRow, InsertRowCommand);

            DeleteRowCommand = new ActionRibbonCommand(() => OnSelectDrawingToolCommandExecute(LanvemexCommands.DeleteRow), e => OnSelectDrawingToolCommandCanExecute(e, LanvemexCommands.DeleteRow));
            LanvemexCommands.InitActionRibbonCommandFromLanvemexCommand(LanvemexCommands.DeleteRow, DeleteRowCommand);

            InsertNeedleCommand = new ActionRibbonCommand(() => OnSelectDrawingToolCommandExecute(LanvemexCommands.InsertNeedle), e => OnSelectDrawingToolCommandCanExecute(e, LanvemexCommands.InsertNeedle));
            LanvemexCommands.InitActionRibbonCommandFromLanvemexCommand(LanvemexCommands.InsertNeedle, InsertNeedleCommand);

            DeleteNeedleCommand = new ActionRibbonCommand(() => OnSelectDrawingToolCommandExecute(LanvemexCommands.DeleteNeedle), e => OnSelectDrawingToolCommandCanExecute(e, LanvemexCommands.DeleteNeedle));
            LanvemexCommands.InitActionRibbonCommandFromLanvemexCommand(LanvemexCommands.DeleteNeedle, DeleteNeedleCommand);

            // The insert-range command has its own toggle logic; its display data is applied
            // through UpdateInsertRangeCommand, which also raises its notification, and starts
            // from the InsertRangeLeft data.
            InsertRangeCommand = new ActionRibbonCommand(OnInsertRangeCommandExecute, OnInsertRangeCommandCanExecute);
            UpdateInsertRangeCommand(LanvemexCommands.InsertRangeLeft);

            ShowMirroringDialogCommand = new ActionRibbonCommand(OnShowMirroringDialogCommandExecute);
            LanvemexCommands.InitActionRibbonCommandFromLanvemexCommand(LanvemexCommands.ShowMirroringDialog, ShowMirroringDialogCommand);
        }


        /// <summary>
        /// Restores the ellipse filled flag from stored option XML; a null or empty string keeps
        /// the current value, and XElement.Parse throws on text that is not well-formed XML.
        /// </summary>
        private void LoadCircleOptions(IInterProcessData interProcessData)
        {
            string circleOption = interProcessData.GetDrawingCircleOption();

            if (!string.IsNullOrEmpty(circleOption))
            {
                XElement rectangleOptions = XElement.Parse(circleOption);
                IsEllipseFilled = GetInfo(rectangleOptions, "IsFilled");
            }
        }

        /// <summary>
        /// Restores the fill direction from the SearchDirection attribute. The value is applied
        /// only when Enum.TryParse accepts it, which also takes numeric and comma-separated forms;
        /// a missing attribute or an unknown name keeps the current direction.
        /// </summary>
        private void LoadFillingOptions(IInterProcessData interProcessData)
        {
            string fillingOption = interProcessData.GetDrawingFillingOption();
            if (!string.IsNullOrEmpty(fillingOption))
            {
                XAttribute attribute = XElement.Parse(fillingOption).Attribute("SearchDirection");
                SearchDirectionType searchDirection;
                if (attribute != null && Enum.TryParse(attribute.Value, out searchDirection))
                {
                    SearchDirection = searchDirection;
                }
            }
        }

        /// <summary>
        /// Restores both polygon flags; a missing attribute reads as false, so an option element
        /// with neither attribute gives an open, empty polygon.
        /// </summary>
        private void LoadPolygonOptions(IInterProcessData interProcessData)
        {
            string polygonOption = interProcessData.GetDrawingPolygonOption();
            if (!string.IsNullOrEmpty(polygonOption))
            {
                XElement rectangleOptions = XElement.Parse(polygonOption);
                IsPolygonFilled = GetInfo(rectangleOptions, "IsFilled");
                // The closed flag is assigned to the field, so this line raises no notification of
                // its own.
                isPolygonClose = GetInfo(rectangleOptions, "IsClosed");
            }
        }

        /// <summary>
        /// Restores the rectangle filled flag under the same empty-string and parse rules as
        /// LoadCircleOptions.
        /// </summary>
        private void LoadRectangleOptions(IInterProcessData interProcessData)
        {
            string rectangleOption = interProcessData.GetDrawingRectangleOption();
            if (!string.IsNullOrEmpty(rectangleOption))
            {
                XElement rectangleOptions = XElement.Parse(rectangleOption);
                IsRectangleFilled = GetInfo(rectangleOptions, "IsFilled");
            }
        }
        /// <summary>
        /// Reads all four stored tool options from one IInterProcessData instance, in the order
        /// circle, rectangle, polygon, filling.
        /// </summary>
        private void LoadSettings()
        {
            IInterProcessData interProcessData = DependencyInjectionFactory.GetInstance<IInterProcessData>();
            LoadCircleOptions(interProcessData);
            LoadRectangleOptions(interProcessData);
            LoadPolygonOptions(interProcessData);
            LoadFillingOptions(interProcessData);
        }
        /// <summary>
        /// Syncs the bound flags with the new active drawing and subscribes to its Changed event.
        /// The type checks run in order, so a drawing that implements more than one of these
        /// interfaces takes the first matching branch. A null drawing or any other type clears all
        /// three check flags; a filling drawing updates only the direction and leaves the check
        /// flags as they are.
        /// </summary>
        private void OnCurrecntDrawingToolChanged(object sender, EventArgs<IDrawing> e)
        {
            IDrawing drawing = e.Argument;
            // In each branch, removing the handler before adding it keeps one subscription per
            // drawing even if the same drawing becomes active again.
            if (drawing is IDrawingCircle)
            {
                ((IDrawingCircle)drawing).Changed -= OnDrawingCircleChanged;
                ((IDrawingCircle)drawing).Changed += OnDrawingCircleChanged;
                // Checking the ellipse clears polyline and rectangle through the setter's
                // exclusion rule before the filled flag is copied.
                IsEllipseChecked = true;
                IsEllipseFilled = ((IDrawingCircle)drawing).IsFilled;
            }
            else if (drawing is IDrawingPolygon)
            {
                ((IDrawingPolygon)drawing).Changed -= OnDrawingPolygonChanged;
                ((IDrawingPolygon)drawing).Changed += OnDrawingPolygonChanged;
                // Filled is copied before closed, so PolygonSmall and the derived flags are raised
                // once for each.
                IsPolylineChecked = true;
                IsPolygonFilled = ((IDrawingPolygon)drawing).IsFilled;
                IsPolygonClose = ((IDrawingPolygon)drawing).IsClosed;
            }
            else if (drawing is IDrawingRectangle)
            {
                ((IDrawingRectangle)drawing).Changed -= OnDrawingRectangleChanged;
                ((IDrawingRectangle)drawing).Changed += OnDrawingRectangleChanged;
                IsRectangleChecked = true;
                IsRectangleFilled = ((IDrawingRectangle)drawing).IsFilled;
            }
            else if (drawing is IDrawingFilling)
            {
                ((IDrawingFilling)drawing).Changed -= OnDrawingFillingChanged;
                ((IDrawingFilling)drawing).Changed += OnDrawingFillingChanged;
                // Only the direction changes here, which refreshes FillingSmall.
                SearchDirection = ((IDrawingFilling)drawing).SearchDirection;
            }
            else
            {
                IsEllipseChecked = false;
                IsPolylineChecked = false;
                IsRectangleChecked = false;
            }
        }

        /// <summary>
        /// Selects the polygon tool first when the active drawing is not a polygon, then writes
        /// closed and empty to the drawing, mirrors them in the bound flags and stores them. If the
        /// active drawing still is not a polygon afterwards, nothing is changed or saved.
        /// </summary>
        private void OnDrawClosedEmptyPolygonCommandExecute()
        {
            if (!(globalStatus.CurrentActiveIDrawing is IDrawingPolygon))
            {
                DrawPolygonCommand.Execute();
            }
            IDrawingPolygon iDrawingPolygon = globalStatus.CurrentActiveIDrawing as IDrawingPolygon;
            if (iDrawingPolygon != null)
            {
                iDrawingPolygon.IsClosed = true;
                iDrawingPolygon.IsFilled = false;
                // The bound flags are set before SavePolygonOptions, which reads them rather than
                // the drawing.
                IsPolygonClose = true;
                IsPolygonFilled = false;
                SavePolygonOptions();
            }
        }

        /// <summary>
        /// Same flow as the closed empty variant, with filled set to true; both flags are set
        /// before saving, so their order does not change what is stored.
        /// </summary>
        private void OnDrawClosedFilledPolygonCommandExecute()
        {
            if (!(globalStatus.CurrentActiveIDrawing is IDrawingPolygon))
            {
                DrawPolygonCommand.Execute();
            }
            IDrawingPolygon iDrawingPolygon = globalStatus.CurrentActiveIDrawing as IDrawingPolygon;
            if (iDrawingPolygon != null)
            {
                iDrawingPolygon.IsClosed = true;
                iDrawingPolygon.IsFilled = true;
                IsPolygonFilled = true;
                IsPolygonClose = true;
                SavePolygonOptions();
            }
        }

        /// <summary>
        /// Switches to the ellipse tool when needed, then clears the filled flag on the drawing and
        /// in IsEllipseFilled and stores it; nothing happens if the active drawing is still not an
        /// ellipse.
        /// </summary>
        private void OnDrawEmptyEllipseCommandExecute()
        {
            if (!(globalStatus.CurrentActiveIDrawing is IDrawingCircle))
            {
                DrawEllipseCommand.Execute();
            }
            IDrawingCircle iDrawingCircle = globalStatus.CurrentActiveIDrawing as IDrawingCircle;
            if (iDrawingCircle != null)
            {
                iDrawingCircle.IsFilled = false;
                IsEllipseFilled = false;
                SaveCircleOptions();
            }
        }

        /// <summary>
        /// Switches to the rectangle tool when needed, then clears the filled flag on the drawing
        /// and in IsRectangleFilled and stores it.
        /// </summary>
        private void OnDrawEmptyRectangleCommandExecute()
        {
            if (!(globalStatus.CurrentActiveIDrawing is IDrawingRectangle))
            {
                DrawRectangleCommand.Execute();
            }
            IDrawingRectangle iDrawingRectangle = globalStatus.CurrentActiveIDrawing as IDrawingRectangle;
            if (iDrawingRectangle != null)
            {
                iDrawingRectangle.IsFilled = false;
                IsRectangleFilled = false;
                SaveRectangleOptions();
            }
        }

        /// <summary>
        /// Like the empty ellipse variant, but sets filled to true.
        /// </summary>
        private void OnDrawFilledEllipseCommandExecute()
        {

            if (!(globalStatus.CurrentActiveIDrawing is IDrawingCircle))
            {
                DrawEllipseCommand.Execute();
            }
            IDrawingCircle iDrawingCircle = globalStatus.CurrentActiveIDrawing as IDrawingCircle;
            if (iDrawingCircle != null)
            {
                iDrawingCircle.IsFilled = true;
                IsEllipseFilled = true;
                SaveCircleOptions();
            }
        }

        /// <summary>
        /// Like the empty rectangle variant, but sets filled to true.
        /// </summary>
        private void OnDrawFilledRectangleCommandExecute()
        {

            if (!(globalStatus.CurrentActiveIDrawing is IDrawingRectangle))
            {
                DrawRectangleCommand.Execute();
            }
            IDrawingRectangle iDrawingRectangle = globalStatus.CurrentActiveIDrawing as IDrawingRectangle;
            if (iDrawingRectangle != null)
            {
                iDrawingRectangle.IsFilled = true;
                IsRectangleFilled = true;
                SaveRectangleOptions();
            }
        }

        /// <summary>
        /// Shared by the seven direction commands: switches to the filling tool when needed, then
        /// applies the direction to the drawing and to SearchDirection and stores it. Example: the
        /// Left command sets SearchDirection to Left, which refreshes FillingSmall with the
        /// fill-left icon.
        /// </summary>
        private void OnDrawFillingDirectionCommandExecute(SearchDirectionType newSearchDirection)
        {
            if (!(globalStatus.CurrentActiveIDrawing is IDrawingFilling))
            {
                DrawFillingCommand.Execute();
            }

            IDrawingFilling drawingfilling = globalStatus.CurrentActiveIDrawing as IDrawingFilling;
            if (drawingfilling != null)
            {
                drawingfilling.SearchDirection = newSearchDirection;
                SearchDirection = newSearchDirection;
                SaveFillingOptions();
            }
        }

        /// <summary>
        /// Reads the active drawing from the global status rather than from sender and does nothing
        /// unless it is an ellipse; the filled flag is copied and then stored.
        /// </summary>
        private void OnDrawingCircleChanged(object sender, DrawingProperty drawingProperty)
        {
            IDrawingCircle iDrawingCircle = globalStatus.CurrentActiveIDrawing as IDrawingCircle;
            if (iDrawingCircle != null)
            {
                IsEllipseFilled = iDrawingCircle.IsFilled;
                SaveCircleOptions();
            }
        }

        /// <summary>
        /// Copies the active filling's direction into SearchDirection, so the fill icon follows
        /// changes made on the drawing.
        /// </summary>
        private void OnDrawingFillingChanged(object sender, DrawingProperty drawingProperty)
        {
            IDrawingFilling iDrawingFfilling = globalStatus.CurrentActiveIDrawing as IDrawingFilling;
            if (iDrawingFfilling != null)
            {
                SearchDirection = iDrawingFfilling.SearchDirection;
            }
        }

        /// <summary>
        /// Copies closed, then filled, from the active polygon; each setter raises PolygonSmall and
        /// the derived flags, so those are raised twice.
        /// </summary>
        private void OnDrawingPolygonChanged(object sender, DrawingProperty drawingProperty)
        {
            IDrawingPolygon iDrawingPolygon = globalStatus.CurrentActiveIDrawing as IDrawingPolygon;
            if (iDrawingPolygon != null)
            {
                IsPolygonClose = iDrawingPolygon.IsClosed;
                IsPolygonFilled = iDrawingPolygon.IsFilled;
            }
        }

        /// <summary>
        /// Copies the active rectangle's filled flag so the rectangle icon follows the drawing.
        /// </summary>
        private void OnDrawingRectangleChanged(object sender, DrawingProperty drawingProperty)
        {
            IDrawingRectangle iDrawingRectangle = globalStatus.CurrentActiveIDrawing as IDrawingRectangle;
            if (iDrawingRectangle != null)
            {
                IsRectangleFilled = iDrawingRectangle.IsFilled;
            }
        }

        /// <summary>
        /// Like the closed variants, but writes open and empty to the drawing and the bound flags
        /// before storing them.
        /// </summary>
        private void OnDrawOpenEmptyPolygonCommandExecute()
        {
            if (!(globalStatus.CurrentActiveIDrawing is IDrawingPolygon))
            {
                DrawPolygonCommand.Execute();
            }
            IDrawingPolygon iDrawingPolygon = globalStatus.CurrentActiveIDrawing as IDrawingPolygon;
            if (iDrawingPolygon != null)
            {
                iDrawingPolygon.IsClosed = false;
                iDrawingPolygon.IsFilled = false;
                IsPolygonClose = false;
                IsPolygonFilled = false;
                SavePolygonOptions();
            }
        }

        /// <summary>
        /// Checks if the Command for Command Ribbon Could execute.
        /// </summary>
        /// <returns>If the Command can execute.</returns>
        private bool OnInsertRangeCommandCanExecute(object o)
        {
            // When the ribbon passes a checkable parameter, its checked state mirrors whether
            // insertion is active (false with no options) and Handled is set. The command is
            // disabled while the start point is a single hit point.
            bool canExecute = true;
            ICheckableCommandParameter iCheckableCommandParameter = o as ICheckableCommandParameter;
            if (iCheckableCommandParameter != null)
            {
                iCheckableCommandParameter.IsChecked = GlobalStatus.CurrentInsertRangeOptions?.IsInsertActive ?? false;
                iCheckableCommandParameter.Handled = true;
            }
            if (GetInfoIfRepetitionModulSizeIsCalculating())
            {
                canExecute = false;
            }

            return canExecute;
        }
        /// <summary>
        /// Execution of the InsertRnage commands.
        /// </summary>
        private void OnInsertRangeCommandExecute()
        {
            // Toggles insertion and keeps the direction; the first call, with no options yet,
            // turns insertion on with Left. Example: (true, Left) becomes (false, Left), and the
            // next call gives (true, Left) again.
            if (GlobalStatus.CurrentInsertRangeOptions != null)
            {
                bool isInsertOn = GlobalStatus.CurrentInsertRangeOptions.IsInsertActive;
                StateDirection stateDirection = GlobalStatus.CurrentInsertRangeOptions.Direction;
                GlobalStatus.CurrentInsertRangeOptions = new InsertRangeOptions(!isInsertOn, stateDirection);
            }
            else
            {
                GlobalStatus.CurrentInsertRangeOptions = new InsertRangeOptions(true, StateDirection.Left);
            }
        }

        /// <summary>
        /// Handles the closed event of the MirroringDialog control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs" /> instance containing the event data.</param>
        private void OnMirroringDialogClosed(object sender, EventArgs e)
        {
            // Unsubscribes, cleans up the dialog and clears the field, so the next command click
            // creates a new dialog.
            mirroringDialog.Closed -= OnMirroringDialogClosed;
            mirroringDialog.Cleanup();
            mirroringDialog = null;
        }

        /// <summary>
        /// Sets the ribbon button's checked state and reports whether it may run. Normally a button
        /// is checked when its command is the active drawing tool; while the start point is a
        /// single hit point, only the rectangle button shows checked and every button using this
        /// check is disabled. Without a checkable parameter the result is always true.
        /// </summary>
        private bool OnSelectDrawingToolCommandCanExecute(object translationReference, CommandTranslationReference commandTranslationReference)
        {
            RibbonCommand currentCommand = GlobalStatus.CurrentActiveDrawingTool;
            bool executeBugfix = GetInfoIfRepetitionModulSizeIsCalculating();
            bool canExecute = true;
            var command = translationReference as ICheckableCommandParameter;
            if (command != null)
            {
                command.Handled = true;
                if (executeBugfix)
                {
                    command.IsChecked = commandTranslationReference.Command == LanvemexCommands.DrawRectangle.Command;
                    canExecute = false;
                }
                else
                {
                    command.IsChecked = commandTranslationReference.Command == currentCommand;
                }

            }
            return canExecute;
        }

        /// <summary>
        /// Toggles the active tool: choosing the tool that is already active sets the active tool
        /// to null, otherwise the chosen command becomes active. Example: clicking Line twice
        /// selects Line, then leaves no tool active.
        /// </summary>
        private void OnSelectDrawingToolCommandExecute(CommandTranslationReference commandTranslationReference)
        {
            RibbonCommand currentCommand = GlobalStatus.CurrentActiveDrawingTool;
            if (commandTranslationReference.Command == currentCommand && currentCommand != null)
            {
                GlobalStatus.CurrentActiveDrawingTool = null;
            }
            else
            {
                GlobalStatus.CurrentActiveDrawingTool = commandTranslationReference.Command;
            }
        }

        /// <summary>
        /// Opens the dialog non-modally over the main window when none is open, or asks the open
        /// one to close; the field is cleared only in OnMirroringDialogClosed.
        /// </summary>
        private void OnShowMirroringDialogCommandExecute()
        {
            if (mirroringDialog == null)
            {
                mirroringDialog = DependencyInjectionFactory.GetInstance<IMirroringDialog>();

                mirroringDialog.DoNonModal(Application.Current.MainWindow);

                mirroringDialog.Closed += OnMirroringDialogClosed;
            }
            else
            {
                mirroringDialog.Close();
            }
        }

        /// <summary>
        /// Writes the ellipse filled flag into the stored option XML and keeps the element's other
        /// attributes. Only an existing, non-empty option string is updated; when none is stored,
        /// nothing is written.
        /// </summary>
        private void SaveCircleOptions()
        {
            IInterProcessData interProcessData = DependencyInjectionFactory.GetInstance<IInterProcessData>();
            string circleOption = interProcessData.GetDrawingCircleOption();

            if (!string.IsNullOrEmpty(circleOption))
            {
                XElement rectangleOptions = XElement.Parse(circleOption);
                // SetAttributeValue writes the bool as lowercase true or false, which GetInfo
                // reads back.
                rectangleOptions.SetAttributeValue("IsFilled", IsEllipseFilled);
                interProcessData.SetDrawingCircleOption(rectangleOptions.ToString());
            }
        }

        /// <summary>
        /// Stores the direction by its ToString form, the same form LoadFillingOptions parses back,
        /// under the same non-empty rule as SaveCircleOptions.
        /// </summary>
        private void SaveFillingOptions()
        {
            IInterProcessData interProcessData = DependencyInjectionFactory.GetInstance<IInterProcessData>();
            string fillingOption = interProcessData.GetDrawingFillingOption();
            if (!string.IsNullOrEmpty(fillingOption))
            {
                XElement rectangleOptions = XElement.Parse(fillingOption);
                rectangleOptions.SetAttributeValue("SearchDirection", SearchDirection.ToString());
                interProcessData.SetDrawingFillingOption(rectangleOptions.ToString());
            }
        }

        /// <summary>
        /// Writes both polygon flags into the stored option XML; nothing is written when no polygon
        /// option is stored.
        /// </summary>
        private void SavePolygonOptions()
        {
            IInterProcessData interProcessData = DependencyInjectionFactory.GetInstance<IInterProcessData>();
            string polylineOption = interProcessData.GetDrawingPolygonOption();
            if (!string.IsNullOrEmpty(polylineOption))
            {
                XElement rectangleOptions = XElement.Parse(polylineOption);
                rectangleOptions.SetAttributeValue("IsFilled", IsPolygonFilled);
                rectangleOptions.SetAttributeValue("IsClosed", IsPolygonClose);
                interProcessData.SetDrawingPolygonOption(rectangleOptions.ToString());
            }
        }

        /// <summary>
        /// Writes the rectangle filled flag into the stored option XML under the same non-empty
        /// rule.
        /// </summary>
        private void SaveRectangleOptions()
        {
            IInterProcessData interProcessData = DependencyInjectionFactory.GetInstance<IInterProcessData>();
            string rectangleOption = interProcessData.GetDrawingRectangleOption();
            if (!string.IsNullOrEmpty(rectangleOption))
            {
                XElement rectangleOptions = XElement.Parse(rectangleOption);
                rectangleOptions.SetAttributeValue("IsFilled", IsRectangleFilled);
                interProcessData.SetDrawingRectangleOption(rectangleOptions.ToString());
            }
        }
    }
}

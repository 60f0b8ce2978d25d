/*
 * Acts as the application-wide status holder for the pattern editor. It keeps the active drawing
 * tool and the IDrawing built from its command tag, along with the echo, edging, insert-bed and
 * insert-range settings, the drawing attribute dictionary, the state machine and a queue of output
 * window messages, and raises an event after each of these changes. It translates between
 * ControlDataKind, TableKind and DrawingAttributeKind with switch tables. Changes reported by
 * inter-process data and by the knitting element allocation table are handed to the running
 * application, where they rebuild or remove knitting element drawing attributes, but only while
 * the current state is pattern data.
 */
namespace Lanvemex.Components.Business
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Diagnostics.CodeAnalysis;
    using System.Windows;
    using System.Windows.Media;
    using System.Windows.Media.Imaging;
    using ActiproSoftware.Windows.Controls.Ribbon.Input;
    using Lanvemex.Components.Business.Drawing;
    using Lanvemex.Components.Data;
    using Lanvemex.Components.Data.IO.KnittingElements;
    using Lanvemex.Components.Data.PatternData;
    using Lanvemex.Components.Data.PatternData.KnittingElement;
    using Lanvemex.Components.Data.PatternData.Pattern;
    using Lanvemex.Components.Data.PatternData.Shape;
    using Lanvemex.Components.Data.PatternData.State;
    using Lanvemex.Components.Data.PatternData.Tables;
    using Lanvemex.Components.Infrastructure;
    using Lanvemex.Components.UI;
    using Lanvemex.Components.UI.UserControls;

    /// <summary>
    /// Implements IGlobalStatus and also receives OutputWindowMessage instances from the event
    /// aggregator through Handle. Most notifications go through WeakEvent fields exposed by custom
    /// add/remove accessors. CurrentDrawingToolEchoModeChanged is the exception: it is an ordinary
    /// field-like event that holds its subscribers directly.
    /// </summary>
    internal sealed class GlobalDataServices :
        IGlobalStatus,
        IDisposable,
        IEventAggregatorConsumer<OutputWindowMessage>
    {
        /// <summary>Holds the weak event for <see cref="CurrentDrawingToolChanged"/> events.</summary>
        private readonly WeakEvent currentDrawingToolChanged = new WeakEvent();

        /// <summary>Holds the weak event for <see cref="CurrentEdgingTypeChanged"/> events.</summary>
        private readonly WeakEvent currentEdgingTypeChanged = new WeakEvent();

        /// <summary>Holds the weak event for <see cref="CurrentInsertNeedleBedTypeChanged"/> events.</summary>
        private readonly WeakEvent currentInsertNeedleBedTypeChanged = new WeakEvent();

        /// <summary>Holds the drawing attributes.</summary>
        private readonly Jacq.Controls.RollupGallery.DrawingAttributes drawingAttributes;

        /// <summary>Holds the weak event for <see cref="DrawingAttributesChanged"/> events.</summary>
        private readonly WeakEvent drawingAttributesChanged = new WeakEvent();

        /// <summary>Holds the weak event for <see cref="PreviewCurrentDrawingToolChanged"/> events.</summary>
        private readonly WeakEvent previewCurrentDrawingToolChanged = new WeakEvent();

        /// <summary>Holds the weak event for <see cref="PreviewDrawingAttributesChange"/> events.</summary>
        private readonly WeakEvent previewDrawingAttributesChange = new WeakEvent();

        /// <summary>Holds the command to select which drawer to use</summary>
        private RibbonCommand currentActiveDrawingTool;

        /// <summary>Holds the command to toggle the echo mode of the drawing tool.</summary>
        private ActionRibbonCommand currentDrawingToolEchoModeCommand;

        /// <summary>Holds the edging type used for adding edges.</summary>
        private EdgingType currentEdgingType = EdgingType.Top;

        /// <summary>Holds the InsertNeedleType to use in drawing.</summary>
        private InsertNeedleBedType currentInsertNeedleBedType;

        /// <summary>Holds false all loaded data attribute is enable. Otherwise even true
        /// only global needle value is deleted.</summary>
        private bool isGlobalDeleteNeedleData;

        /// <summary>
        /// Holds reference of the current active command for temporary use.
        /// e.g ViewFabricWindow uses SelectedRectangleTool and confirming this forces the
        /// ViewFabricWindows to restore the original command.
        /// </summary>
        private RibbonCommand lastActiveCommand;

        /// <summary>
        /// Holds the Flag to check weather echo mode is active or not
        /// </summary>
        private bool currentDrawingToolEchoMode;

        /// <summary>
        /// Holds the reference to the Active Drawing
        /// </summary>
        private IDrawing currentActiveIDrawing;

        /// <summary>Holds the state used by the StateMachine.</summary>
        private IStateDataBase currentState;

        /// <summary>
        /// Holds Event that will be triggered on Name Change
        /// </summary>
        private readonly WeakEvent changed = new WeakEvent("Changed");

        /// <summary>
        /// Holds Event that will be triggered on Change of InsertRangeOptions
        /// </summary>
        private readonly WeakEvent currentInsertOptionsChanged = new WeakEvent();

        /// <summary>Holds the knitting element allocation table.</summary>
        private readonly IKnittingElementAllocationTable knittingElementAllocationTable;

        /// <summary>Event in case a new pattern is about to be loaded.</summary>
        private readonly WeakEvent previewResetOccured = new WeakEvent();

        /// <summary>
        /// Holds reference to Event that will be triggered on reset
        /// </summary>
        private readonly WeakEvent resetOccured = new WeakEvent();

        /// <summary>Holds the state machine.</summary>
        private readonly Lanvemex.Vision.Business.MainWindowStateMachine stateMachine = new Lanvemex.Vision.Business.MainWindowStateMachine();

        /// <summary>Holds the selection service.</summary>
        private ITelrozoSelectionService selectionService;

        /// <summary>Holds the current InsertRange Options.</summary>
        private InsertRangeOptions currentInsertOptions = new InsertRangeOptions(false, StateDirection.Forward);

        /// <summary>Holds whether the instance is disposed.</summary>
        private bool isDisposed;

        /// <summary>
        /// Backing field for TopLevelDataPresenter. Only that property's setter changes it, and
        /// each real change is published as a TopLevelDataPresenterChangedMessage.
        /// </summary>
        private ITopLevelDataPresenter topLevelDataPresenter;
        /// <summary>Holds the Output Message.</summary>
        private Queue<OutputWindowMessage> outputMessageQueue;

        #region Constructr

        /// <summary>
        /// The constructor subscribes to three sources: the event aggregator, inter-process data
        /// and the knitting element allocation table. Dispose undoes the last two.
        /// </summary>
        /// <inheritdoc/>
        public System.Threading.Tasks.ParallelOptions CreateParallelOptions()
        {
            // Each call builds a new ParallelOptions with default settings, so no cancellation
            // token or scheduler is set and MaxDegreeOfParallelism stays at -1, meaning no limit.
            // Callers that need a limit set it on the returned instance.
            return new System.Threading.Tasks.ParallelOptions();
        }

        /// <summary>
        /// Field initializers run before this body, so the weak events, the state machine and the
        /// default insert options already exist when the steps below hand out this instance.
        /// </summary>
        public GlobalDataServices()
        {
            // The queue is created before subscribing to the event aggregator, because Handle
            // locks on the queue and enqueues into it as soon as messages arrive; a null queue
            // would make that lock throw.
            this.outputMessageQueue = new Queue<OutputWindowMessage>();
            // The drawing attributes object is built once here and never replaced, since the field
            // is readonly. Every DrawingAttributes access and ResetDeleteNeedleElement call in
            // this class acts on this single instance.
            this.drawingAttributes = new Jacq.Controls.RollupGallery.DrawingAttributes(this);

            #region LANVEMEX-7105 : Scroll window scrolls buggy

            // Registering with the event aggregator is what routes published OutputWindowMessage
            // instances to Handle.
            EventAggregator.Subscribe(this);

            #endregion LANVEMEX-7105 : Scroll window scrolls buggy

            // The inter-process data is resolved here only to hook the callback. Dispose resolves
            // it again from the factory to unhook, so the removal takes effect only if both calls
            // return the same instance.
            IInterProcessData interProcessData = DependencyInjectionFactory.GetInstance<IInterProcessData>();
            // The KeDbDataChanged entry calls InterProcessValueChanged, which may run on any
            // thread. That method only checks its gates and hands the recalculation to
            // Application.Current.InvokeAction.
            interProcessData[IPKeyVersionIndependent.KeDbDataChanged] += this.InterProcessValueChanged;
            this.knittingElementAllocationTable = DependencyInjectionFactory.GetInstance<IKnittingElementAllocationTable>();
            // The handler is wrapped in a new delegate here and in another new delegate in
            // Dispose. The removal still matches, because delegates compare equal when their
            // target and method are the same.
            this.knittingElementAllocationTable.KedbDataChanged += new EventHandler<KeDbDataMultiChangedMessage>(this.OnKeTableChanged);
        }

        #endregion Constructr

        /// <summary>
        /// Created lazily on first read and then cached. The translated tooltip texts and the icon
        /// are therefore looked up only once, and later changes to the translation table do not
        /// reach this tooltip.
        /// </summary>
        public ActionRibbonCommand DrawingToolEchoModeCommand
        {
            get
            {
                // The command runs ToggleDrawingToolEchoMode and asks OnEchoToolCommandCanExecute
                // for its state. The field stores whatever the last fluent call, SetTag with
                // DescriptionNameManager.EchoToolCommandTag, returns.
                return this.currentDrawingToolEchoModeCommand ?? (this.currentDrawingToolEchoModeCommand = new ActionRibbonCommand(
                    this.ToggleDrawingToolEchoMode,
                    this.OnEchoToolCommandCanExecute,
                    true)
                        .SetTooltip(
                            Lanvemex.Translation.TranslationManager.Translation["RUDrawingToolEchoModeCommandLabel"].ToString(),
                            Lanvemex.Translation.TranslationManager.Translation["RUDrawingToolEchoModeCommandDescription"].ToString(),
                            new BitmapImage(new Uri("Resources/EchoModeLarge.png", UriKind.Relative)))
                        .SetTag(DescriptionNameManager.EchoToolCommandTag));
            }
        }

        /// <summary>
        /// Occurs when the echo mode of the drawing tool is changed.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1003:UsePropertiesWhereAppropriate", Justification = "")]
        public event EventHandler<bool> CurrentDrawingToolEchoModeChanged;

        /// <summary>
        /// Assigning the current value raises nothing. On a real change the value is stored first
        /// and CurrentDrawingToolEchoModeChanged is raised with it afterwards, so handlers that
        /// read the property see the new mode.
        /// </summary>
        public bool CurrentDrawingToolEchoMode
        {
            get
            {
                return this.currentDrawingToolEchoMode;
            }

            set
            {
                if (this.currentDrawingToolEchoMode != value)
                {
                    this.currentDrawingToolEchoMode = value;
                    this.OnCurrentDrawingToolEchoModeChanged(value);
                }
            }
        }

        /// <summary>
        /// Specifies whether all knitting element data information will be deleted or only the
        /// needle attribute (CdKind.DataElements) will be deleted.
        /// </summary>
        public bool IsGlobalDeleteNeedleData
        {
            get
            {
                return this.isGlobalDeleteNeedleData;
            }

            set
            {
                if (this.isGlobalDeleteNeedleData != value)
                {
                    // The order on a change is: preview event while the old value is still
                    // readable, then clearing the delete-needle element if switching to true, then
                    // storing the value, then DrawingAttributesChanged. Both events carry this
                    // service as sender and DrawingAttributeKind.IsGlobalDeleteNeedleData as
                    // argument.
                    this.OnPreviewDrawingAttributesChange(this, DrawingAttributeKind.IsGlobalDeleteNeedleData);

                    // We if we switch from false to true witout delete the last delete needle
                    // drawings has to be cleared as we only store one memento (the last memento)
                    // in this case the wrong one would be restored
                    if (value)
                    {
                        this.DrawingAttributes.ResetDeleteNeedleElement();
                    }

                    // Switching from true back to false does not clear the delete-needle element;
                    // only the false-to-true direction does.
                    this.isGlobalDeleteNeedleData = value;

                    this.OnDrawingAttributesChanged(this, DrawingAttributeKind.IsGlobalDeleteNeedleData);
                }
            }
        }

        /// <summary>
        /// Serves as the can-execute callback of the echo command and always returns true. When the
        /// parameter is an ICheckableCommandParameter, it also copies the current echo mode into
        /// IsChecked and makes the button visible, so the toggle's checked look follows
        /// CurrentDrawingToolEchoMode. Any other parameter, including null, only gets the true
        /// result.
        /// </summary>
        private bool OnEchoToolCommandCanExecute(object parameter)
        {
            var checkableCommandParameter = parameter as ICheckableCommandParameter;
            if (checkableCommandParameter != null)
            {
                checkableCommandParameter.IsChecked = this.CurrentDrawingToolEchoMode;
                checkableCommandParameter.IsVisible = true;
            }
            return true;
        }

        private void ToggleDrawingToolEchoMode()
        {
            // The expression is simply the negation of the current mode: true becomes false and
            // false becomes true. Assigning through the property makes the change event fire.
            this.CurrentDrawingToolEchoMode = !(this.CurrentDrawingToolEchoMode == true);
        }

        /// <summary>
        /// Selecting a ribbon command here both switches the active command and builds a fresh
        /// IDrawing from the tag's TypeToExecute with Activator.CreateInstance, which requires a
        /// public parameterless constructor on that type. Assigning the command that is already
        /// active does nothing and raises no events.
        /// </summary>
        [Category("Drawing")]
        public RibbonCommand CurrentActiveDrawingTool
        {
            get
            {
                return this.currentActiveDrawingTool;
            }

            set
            {
                if (this.currentActiveDrawingTool != value)
                {
                    // The incoming tool instance is created first so the preview event can carry
                    // it. It stays null when the command, its Tag or the Tag's TypeToExecute is
                    // null. A non-null Tag must be a LanvemexCommandTag, or the cast throws before any
                    // state changes.
                    RibbonCommand command = value;
                    IDrawing newCurrentDrawingTool = null;
                    if (command != null)
                    {
                        if (command.Tag != null)
                        {
                            if (((LanvemexCommandTag)command.Tag).TypeToExecute != null)
                            {
                                newCurrentDrawingTool = (IDrawing)Activator.CreateInstance(((LanvemexCommandTag)command.Tag).TypeToExecute);
                            }
                        }
                    }

                    // Preview subscribers learn about the incoming drawing before any field
                    // changes. While this event runs, CurrentActiveDrawingTool and
                    // CurrentActiveIDrawing still return the outgoing tool.
                    this.previewCurrentDrawingToolChanged.LockedRaise(this, new EventArgs<IDrawing>(newCurrentDrawingTool));

                    // store last drawer
                    if (!(this.CurrentActiveIDrawing is IDrawingDeleteNeedle))
                    {
                        // The outgoing command is remembered only when the outgoing drawing is
                        // none of the four delete or insert needle/row kinds, so a chain of such
                        // tools keeps pointing back to the last ordinary tool. Example: with Brush
                        // command A active, choosing DeleteNeedle command B stores A. Choosing
                        // InsertRow command C next leaves A in place, because the outgoing drawing
                        // is a delete-needle drawing. CheckAndSetLastDrawing later restores A.
                        if (!(this.CurrentActiveIDrawing is IDrawingDeleteRow))
                        {
                            if (!(this.CurrentActiveIDrawing is IDrawingInsertNeedle))
                            {
                                if (!(this.CurrentActiveIDrawing is IDrawingInsertRow))
                                {
                                    // An is check is false for a null drawing. So when no drawing
                                    // was active, the remembered command is overwritten with the
                                    // outgoing command, which may itself be null.
                                    this.lastActiveCommand = this.currentActiveDrawingTool;
                                }
                            }
                        }
                    }

                    // This block stores the command and creates a second drawing instance from the
                    // same tag. Both assignments are replaced at the end of the setter, so
                    // afterwards the active drawing is always the instance that was passed to the
                    // preview event.
                    this.currentActiveDrawingTool = value;

                    if (this.currentActiveDrawingTool != null)
                    {
                        if (this.currentActiveDrawingTool.Tag != null)
                        {
                            if (((LanvemexCommandTag)this.currentActiveDrawingTool.Tag).TypeToExecute != null)
                            {
                                this.CurrentActiveIDrawing = (IDrawing)Activator.CreateInstance(((LanvemexCommandTag)this.currentActiveDrawingTool.Tag).TypeToExecute);
                            }
                            else
                            {
                                this.CurrentActiveIDrawing = null;
                            }
                        }
                        else
                        {
                            this.CurrentActiveIDrawing = null;
                        }
                    }
                    else
                    {
                        this.CurrentActiveIDrawing = null;
                    }

                    // command holds the same reference as value, and newCurrentDrawingTool is the
                    // instance sent with the preview event. Subscribers to the preview and the
                    // changed event therefore see one and the same IDrawing object.
                    this.currentActiveDrawingTool = command;
                    this.CurrentActiveIDrawing = newCurrentDrawingTool;

                    // The changed event carries the new drawing, which is null when the command,
                    // its Tag or the Tag's TypeToExecute is null. Changed is then raised once for
                    // each of the two property names.
                    this.currentDrawingToolChanged.LockedRaise(this, new EventArgs<IDrawing>(this.CurrentActiveIDrawing));

                    // LANVEMEX-15076_GF_FabricOutputWindow_empty
                    this.OnChanged("CurrentActiveDrawingTool");
                    this.OnChanged("CurrentActiveIDrawing");
                }
            }
        }

        /// <summary>
        /// Read-only from outside; it changes only through the CurrentActiveDrawingTool setter, so
        /// the drawing and the command are always set together.
        /// </summary>
        [Category("Drawing")]
        public IDrawing CurrentActiveIDrawing
        {
            get
            {
                return this.currentActiveIDrawing;
            }

            private set
            {
                this.currentActiveIDrawing = value;
            }
        }

        /// <summary>
        /// Plain storage with no change event. OnKeTableChanged and InterProcessValueChanged read
        /// it as a gate: they react only while the stored state is an IPatternData.
        /// </summary>
        public IStateDataBase CurrentDrawingStateForSearchAndReplace
        {
            get
            {
                return this.currentState;
            }

            set
            {
                this.currentState = value;
            }
        }

        /// <summary>
        /// Occurs before current drawing tool is changed.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1003:UsePropertiesWhereAppropriate", Justification = "")]
        public event EventHandler<EventArgs<IDrawing>> PreviewCurrentDrawingToolChanged
        {
            add
            {
                this.previewCurrentDrawingToolChanged.Add(value);
            }

            remove
            {
                this.previewCurrentDrawingToolChanged.Remove(value);
            }
        }

        /// <summary>
        /// Raised after the command and the drawing are stored, with the new drawing, possibly
        /// null, as argument.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1003:UsePropertiesWhereAppropriate", Justification = "")]
        public event EventHandler<EventArgs<IDrawing>> CurrentDrawingToolChanged
        {
            add
            {
                this.currentDrawingToolChanged.Add(value);
            }

            remove
            {
                this.currentDrawingToolChanged.Remove(value);
            }
        }

        /// <summary>
        /// Returns the single instance created in the constructor, typed as its dictionary
        /// interface. The members below index it by DrawingAttributeKind to add, replace or remove
        /// knitting element attributes.
        /// </summary>
        [Category("DrawingAttributes")]
        public IDictionaryDrawingAttributes DrawingAttributes
        {
            get
            {
                return this.drawingAttributes;
            }
        }

        [SuppressMessage("Microsoft.Design", "CA1003:UsePropertiesWhereAppropriate", Justification = "")]
        public event EventHandler<EventArgs<DrawingAttributeKind>> PreviewDrawingAttributesChange
        {
            add
            {
                this.previewDrawingAttributesChange.Add(value);
            }

            remove
            {
                this.previewDrawingAttributesChange.Remove(value);
            }
        }

        [SuppressMessage("Microsoft.Design", "CA1003:UsePropertiesWhereAppropriate", Justification = "")]
        public event EventHandler<EventArgs<DrawingAttributeKind>> DrawingAttributesChanged
        {
            add
            {
                this.drawingAttributesChanged.Add(value);
            }

            remove
            {
                this.drawingAttributesChanged.Remove(value);
            }
        }

        /// <summary>
        /// Public so that callers can raise the preview with any sender; the sender is passed
        /// through to the handlers unchanged.
        /// </summary>
        public void OnPreviewDrawingAttributesChange(
            object instance,
            DrawingAttributeKind previewDrawingAttribute)
        {
            this.previewDrawingAttributesChange.LockedRaise(instance, new EventArgs<DrawingAttributeKind>(previewDrawingAttribute));
        }

        /// <summary>
        /// IsGlobalDeleteNeedleData pairs this with OnPreviewDrawingAttributesChange, raising the
        /// preview before the change and this event after it.
        /// </summary>
        public void OnDrawingAttributesChanged(
            object instance,
            DrawingAttributeKind drawingAttribute)
        {
            this.drawingAttributesChanged.LockedRaise(instance, new EventArgs<DrawingAttributeKind>(drawingAttribute));
        }

        /// <inheritdoc/>
        public DrawingAttributeKind GetDrawingAttributeKind(ControlDataKind cdKind)
        {
            // Maps a control data kind to the drawing attribute that edits it. Several kinds share
            // one attribute: both drawing-dot kinds give DrawingDots, the three jacquard picture
            // kinds give JacquardPicture, and SizeX and SizeY give PatternWidth and PatternLength.
            // Any kind without a case, for example CutLine, gives None.
            switch (cdKind)
            {
                case ControlDataKind.BackDesign:
                    {
                        return DrawingAttributeKind.DesignFabricBack;
                    }

                case ControlDataKind.BackDrawingDots:
                    {
                        return DrawingAttributeKind.DrawingDots;
                    }

                case ControlDataKind.BackInsertYn:
                    {
                        return DrawingAttributeKind.DataElementsInsertBack;
                    }

                case ControlDataKind.BackNeedle:
                    {
                        return DrawingAttributeKind.DataElementsNeedleBack;
                    }

                case ControlDataKind.BackYarn:
                    {
                        return DrawingAttributeKind.DataElementsYarnBack;
                    }

                case ControlDataKind.BearbKenn:
                    {
                        return DrawingAttributeKind.ProcessFlag;
                    }

                case ControlDataKind.Brush:
                    {
                        return DrawingAttributeKind.Brush;
                    }

                case ControlDataKind.EditDesign:
                    {
                        return DrawingAttributeKind.DesignThirdFabric;
                    }

                case ControlDataKind.FrontDesign:
                    {
                        return DrawingAttributeKind.DesignFabricFront;
                    }

                case ControlDataKind.FrontDrawingDots:
                    {
                        return DrawingAttributeKind.DrawingDots;
                    }

                case ControlDataKind.FrontInsertYn:
                    {
                        return DrawingAttributeKind.DataElementsInsertFront;
                    }

                case ControlDataKind.FrontNeedle:
                    {
                        return DrawingAttributeKind.DataElementsNeedleFront;
                    }

                case ControlDataKind.FrontYarn:
                    {
                        return DrawingAttributeKind.DataElementsYarnFront;
                    }

                case ControlDataKind.JacquardPicture1:
                    {
                        return DrawingAttributeKind.JacquardPicture;
                    }

                case ControlDataKind.JacquardPicture2:
                    {
                        return DrawingAttributeKind.JacquardPicture;
                    }

                case ControlDataKind.JacquardPicture3:
                    {
                        return DrawingAttributeKind.JacquardPicture;
                    }

                case ControlDataKind.PatternLength:
                    {
                        return DrawingAttributeKind.PatternLength;
                    }

                case ControlDataKind.PatternWidth:
                    {
                        return DrawingAttributeKind.PatternWidth;
                    }

                case ControlDataKind.SecondFabric:
                    {
                        return DrawingAttributeKind.DesignSecondFabric;
                    }

                case ControlDataKind.SecondInsertYn:
                    {
                        return DrawingAttributeKind.DataElementsInsertSecond;
                    }

                case ControlDataKind.SecondNeedle:
                    {
                        return DrawingAttributeKind.DataElementsNeedleSecond;
                    }

                case ControlDataKind.SecondYarn:
                    {
                        return DrawingAttributeKind.DataElementsYarnSecond;
                    }

                // SizeX maps to PatternWidth rather than to DrawingAttributeKind.SizeX. A round
                // trip through GetControlDataKind therefore returns ControlDataKind.PatternWidth,
                // not SizeX.
                case ControlDataKind.SizeX:
                    {
                        return DrawingAttributeKind.PatternWidth;
                    }

                case ControlDataKind.SizeY:
                    {
                        return DrawingAttributeKind.PatternLength;
                    }

                case ControlDataKind.TbLength:
                    {
                        return DrawingAttributeKind.Length;
                    }

                case ControlDataKind.TbWidth:
                    {
                        return DrawingAttributeKind.Width;
                    }

                case ControlDataKind.Mask:
                    {
                        return DrawingAttributeKind.Mask;
                    }

                case ControlDataKind.JacquardBrush:
                    {
                        return DrawingAttributeKind.JacquardBrush;
                    }

                case ControlDataKind.PatternB1:
                    {
                        return DrawingAttributeKind.PatternB1;
                    }

                case ControlDataKind.PatternB2:
                    {
                        return DrawingAttributeKind.PatternB2;
                    }

                case ControlDataKind.RowLength:
                    {
                        return DrawingAttributeKind.RowLength;
                    }

                case ControlDataKind.Weft:
                    {
                        return DrawingAttributeKind.Weft;
                    }

                case ControlDataKind.ActionCode:
                    {
                        return DrawingAttributeKind.ActionCode;
                    }

                case ControlDataKind.Density1:
                    {
                        return DrawingAttributeKind.Density1;
                    }

                case ControlDataKind.Density2:
                    {
                        return DrawingAttributeKind.Density2;
                    }

                case ControlDataKind.Density3:
                    {
                        return DrawingAttributeKind.Density3;
                    }

                case ControlDataKind.Density4:
                    {
                        return DrawingAttributeKind.Density4;
                    }

                case ControlDataKind.JacquardDots:
                    {
                        return DrawingAttributeKind.JacquardDots;
                    }

                case ControlDataKind.JacquardYarn:
                    {
                        return DrawingAttributeKind.JacquardYarn;
                    }

                case ControlDataKind.StandardizedBrush:
                    {
                        return DrawingAttributeKind.StandardizedBrush;
                    }

                case ControlDataKind.JacquardElement:
                    {
                        return DrawingAttributeKind.JacquardElement;
                    }

                case ControlDataKind.CarriageProgram:
                    {
                        return DrawingAttributeKind.CarriageProgram;
                    }

                // The overlay kinds collapse onto the plain needle attributes. GetControlDataKind
                // turns them back into BackNeedle and FrontNeedle, never into the overlay kinds.
                case ControlDataKind.BackNeedleOverlay:
                    {
                        return DrawingAttributeKind.DataElementsNeedleBack;
                    }

                case ControlDataKind.FrontNeedleOverlay:
                    {
                        return DrawingAttributeKind.DataElementsNeedleFront;
                    }

                case ControlDataKind.CadNumber:
                    {
                        return DrawingAttributeKind.CadNumber;
                    }

                case ControlDataKind.EquipmentNumber:
                    {
                        return DrawingAttributeKind.EquipmentNumber;
                    }

                case ControlDataKind.DesignName:
                    {
                        return DrawingAttributeKind.DesignName;
                    }

                case ControlDataKind.JacquardFillIn:
                    {
                        return DrawingAttributeKind.JacquardFillIn;
                    }

                case ControlDataKind.BackDensity:
                    {
                        return DrawingAttributeKind.BackDensity;
                    }

                case ControlDataKind.BackNarrowColumn:
                    {
                        return DrawingAttributeKind.BackNarrowColumn;
                    }

                case ControlDataKind.BackRow:
                    {
                        return DrawingAttributeKind.BackRow;
                    }

                default:
                    {
                        return DrawingAttributeKind.None;
                    }
            }
        }

        /// <inheritdoc/>
        public DrawingAttributeKind GetDrawingAttributeKind(TableKind tableKind)
        {
            // Maps a table kind to its drawing attribute, and any kind without a case yields None.
            // TableKind.KnittingElement maps to DrawingAttributeKind.KnittingElement.
            // GetTableKind, however, sends only the four Design knitting element attributes back
            // to that table, so DrawingAttributeKind.KnittingElement maps to TableKind.None there.
            switch (tableKind)
            {
                case TableKind.Design:
                    {
                        return DrawingAttributeKind.DesignPattern;
                    }

                case TableKind.Drawing:
                    {
                        return DrawingAttributeKind.DrawingDots;
                    }

                case TableKind.Needle:
                    {
                        return DrawingAttributeKind.DataElementsNeedle;
                    }

                // API interpolation
                case TableKind.ApiControlData:
                    {
                        // The two API interpolation tables map to Level and Parameter, and
                        // GetTableKind maps those attributes back to the same tables, so these
                        // pairs survive a round trip.
                        return DrawingAttributeKind.Level;
                    }

                case TableKind.ApiInterpolationParameter:
                    {
                        return DrawingAttributeKind.Parameter;
                    }

                case TableKind.Insert:
                    {
                        return DrawingAttributeKind.DataElementsInsert;
                    }

                // FIT
                case TableKind.FitData:
                    {
                        return DrawingAttributeKind.FitStitchLength;
                    }

                case TableKind.FitNeedle:
                    {
                        return DrawingAttributeKind.FitPattern;
                    }

                case TableKind.FitRowHeight:
                    {
                        return DrawingAttributeKind.FitRowHeight;
                    }

                case TableKind.FitRgn:
                    {
                        return DrawingAttributeKind.FitJacquard;
                    }

                // FitKennLengthUnderThread has no case in GetTableKind, so this attribute maps
                // back to TableKind.None.
                case TableKind.FitKennLengthUnderThread:
                    {
                        return DrawingAttributeKind.FitKennLengthUnderThread;
                    }

                case TableKind.KnittingElement:
                    {
                        return DrawingAttributeKind.KnittingElement;
                    }

                case TableKind.Needle1:
                    {
                        return DrawingAttributeKind.Needle1;
                    }

                case TableKind.Needle2:
                    {
                        return DrawingAttributeKind.Needle2;
                    }

                case TableKind.Jacquard1:
                    {
                        return DrawingAttributeKind.Jacquard1;
                    }

                case TableKind.Jacquard2:
                    {
                        return DrawingAttributeKind.Jacquard2;
                    }

                case TableKind.Jacquard3:
                    {
                        return DrawingAttributeKind.Jacquard3;
                    }

                case TableKind.Point:
                    {
                        return DrawingAttributeKind.Point;
                    }

                case TableKind.GlobalNeedle:
                    {
                        return DrawingAttributeKind.GlobalNeedle;
                    }

                default:
                    {
                        return DrawingAttributeKind.None;
                    }
            }
        }

        /// <inheritdoc/>
        public ControlDataKind GetControlDataKind(DrawingAttributeKind drawingAttribute)
        {
            // Works as the inverse of the ControlDataKind overload for most attributes, but not
            // all. JacquardPicture returns JacquardPicture2, so JacquardPicture1 and
            // JacquardPicture3 come back as JacquardPicture2. Example: FrontDrawingDots gives
            // DrawingDots in the other overload; DrawingDots has no case here, so it falls to the
            // default and returns ControlDataKind.Level.
            switch (drawingAttribute)
            {
                case DrawingAttributeKind.DesignFabricBack:
                    {
                        return ControlDataKind.BackDesign;
                    }

                case DrawingAttributeKind.DataElementsInsertBack:
                    {
                        return ControlDataKind.BackInsertYn;
                    }

                case DrawingAttributeKind.DataElementsNeedleBack:
                    {
                        return ControlDataKind.BackNeedle;
                    }

                case DrawingAttributeKind.DataElementsYarnBack:
                    {
                        return ControlDataKind.BackYarn;
                    }

                case DrawingAttributeKind.Brush:
                    {
                        return ControlDataKind.Brush;
                    }

                case DrawingAttributeKind.DesignFabricFront:
                    {
                        return ControlDataKind.FrontDesign;
                    }

                case DrawingAttributeKind.DataElementsInsertFront:
                    {
                        return ControlDataKind.FrontInsertYn;
                    }

                case DrawingAttributeKind.DataElementsNeedleFront:
                    {
                        return ControlDataKind.FrontNeedle;
                    }

                case DrawingAttributeKind.DataElementsYarnFront:
                    {
                        return ControlDataKind.FrontYarn;
                    }

                case DrawingAttributeKind.JacquardPicture:
                    {
                        return ControlDataKind.JacquardPicture2;
                    }

                case DrawingAttributeKind.PatternLength:
                    {
                        return ControlDataKind.PatternLength;
                    }

                case DrawingAttributeKind.PatternWidth:
                    {
                        return ControlDataKind.PatternWidth;
                    }

                case DrawingAttributeKind.DesignSecondFabric:
                    {
                        return ControlDataKind.SecondFabric;
                    }

                case DrawingAttributeKind.DataElementsInsertSecond:
                    {
                        return ControlDataKind.SecondInsertYn;
                    }

                case DrawingAttributeKind.DataElementsNeedleSecond:
                    {
                        return ControlDataKind.SecondNeedle;
                    }

                case DrawingAttributeKind.DataElementsYarnSecond:
                    {
                        return ControlDataKind.SecondYarn;
                    }

                case DrawingAttributeKind.Length:
                    {
                        return ControlDataKind.TbLength;
                    }

                case DrawingAttributeKind.Width:
                    {
                        return ControlDataKind.TbWidth;
                    }

                // DesignCutline maps to CutLine, but the ControlDataKind overload has no CutLine
                // case and returns None for it.
                case DrawingAttributeKind.DesignCutline:
                    {
                        return ControlDataKind.CutLine;
                    }

                case DrawingAttributeKind.JacquardBrush:
                    {
                        return ControlDataKind.JacquardBrush;
                    }

                case DrawingAttributeKind.PatternB1:
                    {
                        return ControlDataKind.PatternB1;
                    }

                case DrawingAttributeKind.PatternB2:
                    {
                        return ControlDataKind.PatternB2;
                    }

                case DrawingAttributeKind.RowLength:
                    {
                        return ControlDataKind.RowLength;
                    }

                case DrawingAttributeKind.Weft:
                    {
                        return ControlDataKind.Weft;
                    }

                case DrawingAttributeKind.ActionCode:
                    {
                        return ControlDataKind.ActionCode;
                    }

                case DrawingAttributeKind.Level:
                    {
                        return ControlDataKind.Level;
                    }

                case DrawingAttributeKind.Parameter:
                    {
                        return ControlDataKind.Parameter;
                    }

                case DrawingAttributeKind.Density1:
                    {
                        return ControlDataKind.Density1;
                    }

                case DrawingAttributeKind.Density2:
                    {
                        return ControlDataKind.Density2;
                    }

                case DrawingAttributeKind.Density3:
                    {
                        return ControlDataKind.Density3;
                    }

                case DrawingAttributeKind.Density4:
                    {
                        return ControlDataKind.Density4;
                    }

                case DrawingAttributeKind.JacquardDots:
                    {
                        return ControlDataKind.JacquardDots;
                    }

                case DrawingAttributeKind.JacquardYarn:
                    {
                        return ControlDataKind.JacquardYarn;
                    }

                case DrawingAttributeKind.PatternAddDotsFront:
                    {
                        return ControlDataKind.PatternAddDotsFront;
                    }

                case DrawingAttributeKind.PatternAddDotsBack:
                    {
                        return ControlDataKind.PatternAddDotsBack;
                    }

                case DrawingAttributeKind.StandardizedBrush:
                    {
                        return ControlDataKind.StandardizedBrush;
                    }

                case DrawingAttributeKind.Mask:
                    {
                        return ControlDataKind.Mask;
                    }

                case DrawingAttributeKind.JacquardElement:
                    {
                        return ControlDataKind.JacquardElement;
                    }

                case DrawingAttributeKind.CarriageProgram:
                    {
                        return ControlDataKind.CarriageProgram;
                    }

                case DrawingAttributeKind.SizeX:
                    {
                        return ControlDataKind.SizeX;
                    }

                case DrawingAttributeKind.SizeY:
                    {
                        return ControlDataKind.SizeY;
                    }

                case DrawingAttributeKind.DesignModuleOffset1:
                    {
                        return ControlDataKind.DesignModuleOffset1;
                    }

                case DrawingAttributeKind.DesignModuleOffset2:
                    {
                        return ControlDataKind.DesignModuleOffset2;
                    }

                case DrawingAttributeKind.CadNumber:
                    {
                        return ControlDataKind.CadNumber;
                    }

                case DrawingAttributeKind.EquipmentNumber:
                    {
                        return ControlDataKind.EquipmentNumber;
                    }

                case DrawingAttributeKind.DesignName:
                    {
                        return ControlDataKind.DesignName;
                    }

                case DrawingAttributeKind.JacquardFillIn:
                    {
                        return ControlDataKind.JacquardFillIn;
                    }

                case DrawingAttributeKind.JacquardNumber:
                    {
                        return ControlDataKind.JacquardNumber;
                    }

                case DrawingAttributeKind.JacquardPictureRepeatA:
                    {
                        return ControlDataKind.JacquardPictureRepeatA;
                    }

                case DrawingAttributeKind.JacquardPictureRepeatB:
                    {
                        return ControlDataKind.JacquardPictureRepeatB;
                    }

                case DrawingAttributeKind.JacquardPictureBetweenDots:
                    {
                        return ControlDataKind.JacquardPictureBetweenDots;
                    }

                case DrawingAttributeKind.JacquardPictureUnderDots:
                    {
                        return ControlDataKind.JacquardPictureUnderDots;
                    }

                case DrawingAttributeKind.JacquardColorVariation:
                    {
                        return ControlDataKind.JacquardColorVariation;
                    }

                case DrawingAttributeKind.BackNarrowColumn:
                    {
                        return ControlDataKind.BackNarrowColumn;
                    }

                case DrawingAttributeKind.BackDensity:
                    {
                        return ControlDataKind.BackDensity;
                    }

                case DrawingAttributeKind.BackRow:
                    {
                        return ControlDataKind.BackRow;
                    }

                case DrawingAttributeKind.KnittingElement:
                    {
                        return ControlDataKind.KnittingElement;
                    }

                case DrawingAttributeKind.Prnr:
                    {
                        return ControlDataKind.Prnr;
                    }

                case DrawingAttributeKind.ChangeJacquard:
                    {
                        return ControlDataKind.ChangeJacquard;
                    }

                case DrawingAttributeKind.Start:
                    {
                        return ControlDataKind.Start;
                    }

                case DrawingAttributeKind.PunchPositionOther:
                    {
                        return ControlDataKind.PunchPositionOther;
                    }

                case DrawingAttributeKind.Repeat:
                    {
                        return ControlDataKind.Repeat;
                    }

                case DrawingAttributeKind.Row:
                    {
                        return ControlDataKind.Row;
                    }

                case DrawingAttributeKind.Pattern:
                    {
                        return ControlDataKind.Pattern;
                    }

                // EpsZoom is the one attribute mapped to ZoomFactor.
                case DrawingAttributeKind.EpsZoom:
                    {
                        return ControlDataKind.ZoomFactor;
                    }

                // The copy attributes map to paste control data: CopyRotation gives PasteRotation,
                // while CopyMirror and CopyInvert both give PasteInvert.
                case DrawingAttributeKind.CopyRotation:
                    {
                        return ControlDataKind.PasteRotation;
                    }

                case DrawingAttributeKind.CopyMirror:
                    {
                        return ControlDataKind.PasteInvert;
                    }

                case DrawingAttributeKind.CopyInvert:
                    {
                        return ControlDataKind.PasteInvert;
                    }

                default:
                    {
                        // An attribute without a case returns ControlDataKind.Level, the same
                        // result as DrawingAttributeKind.Level. A Level result on its own
                        // therefore does not show whether the attribute had a mapping.
                        return ControlDataKind.Level;
                    }
            }
        }

        /// <inheritdoc/>
        public TableKind GetTableKind(DrawingAttributeKind drawingAttribute)
        {
            // Maps a drawing attribute to the table that stores it. Anything without a case
            // returns TableKind.None, including the per-side DataElements attributes such as
            // DataElementsNeedleBack.
            switch (drawingAttribute)
            {
                case DrawingAttributeKind.DesignPattern:
                    {
                        return TableKind.Design;
                    }

                case DrawingAttributeKind.DrawingDots:
                    {
                        return TableKind.Drawing;
                    }

                case DrawingAttributeKind.DataElementsNeedle:
                    {
                        return TableKind.Needle;
                    }

                case DrawingAttributeKind.DataElementsInsert:
                    {
                        return TableKind.Insert;
                    }

                // API interpolation
                case DrawingAttributeKind.Level:
                    {
                        return TableKind.ApiControlData;
                    }

                case DrawingAttributeKind.Parameter:
                    {
                        return TableKind.ApiInterpolationParameter;
                    }

                // FIT
                case DrawingAttributeKind.FitStitchLength:
                    {
                        return TableKind.FitData;
                    }

                case DrawingAttributeKind.FitPattern:
                    {
                        return TableKind.FitNeedle;
                    }

                case DrawingAttributeKind.FitRowHeight:
                    {
                        return TableKind.FitRowHeight;
                    }

                case DrawingAttributeKind.FitJacquard:
                    {
                        return TableKind.FitRgn;
                    }

                // KnittingElement
                case DrawingAttributeKind.DesignIntarsia:
                    {
                        return TableKind.KnittingElement;
                    }

                case DrawingAttributeKind.DesignKnitLaser:
                    {
                        return TableKind.KnittingElement;
                    }

                case DrawingAttributeKind.DesignSquares:
                    {
                        return TableKind.KnittingElement;
                    }

                case DrawingAttributeKind.DesignTubularHosiery:
                    {
                        return TableKind.KnittingElement;
                    }

                case DrawingAttributeKind.Needle1:
                    {
                        return TableKind.Needle1;
                    }

                case DrawingAttributeKind.Needle2:
                    {
                        return TableKind.Needle2;
                    }

                case DrawingAttributeKind.Jacquard1:
                    {
                        return TableKind.Jacquard1;
                    }

                case DrawingAttributeKind.Jacquard2:
                    {
                        return TableKind.Jacquard2;
                    }

                case DrawingAttributeKind.Jacquard3:
                    {
                        return TableKind.Jacquard3;
                    }

                case DrawingAttributeKind.Point:
                    {
                        return TableKind.Point;
                    }

                case DrawingAttributeKind.GlobalNeedle:
                    {
                        return TableKind.GlobalNeedle;
                    }

                default:
                    {
                        return TableKind.None;
                    }
            }
        }

        /// <summary>
        /// Occurs when current edging type is changed.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1003:UsePropertiesWhereAppropriate", Justification = "")]
        public event EventHandler<EventArgs<EdgingType>> CurrentEdgingTypeChanged
        {
            add
            {
                this.currentEdgingTypeChanged.Add(value);
            }

            remove
            {
                this.currentEdgingTypeChanged.Remove(value);
            }
        }

        /// <summary>
        /// Starts at EdgingType.Top. The field is stored before CurrentEdgingTypeChanged is raised,
        /// and the event argument is read back from the field, so handlers see the new type.
        /// Assigning the current value raises nothing.
        /// </summary>
        public EdgingType CurrentEdgingType
        {
            get
            {
                return this.currentEdgingType;
            }

            set
            {
                if (this.currentEdgingType != value)
                {
                    this.currentEdgingType = value;
                    this.currentEdgingTypeChanged.LockedRaise(this, new EventArgs<EdgingType>(this.currentEdgingType));
                }
            }
        }

        /// <summary>
        /// Occurs when current insert needle bed type is changed.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1003:UsePropertiesWhereAppropriate", Justification = "")]
        public event EventHandler<EventArgs<InsertNeedleBedType>> CurrentInsertNeedleBedTypeChanged
        {
            add
            {
                this.currentInsertNeedleBedTypeChanged.Add(value);
            }

            remove
            {
                this.currentInsertNeedleBedTypeChanged.Remove(value);
            }
        }

        /// <summary>
        /// Holds the enum's default value until it is first set. Like CurrentEdgingType, it stores
        /// first and raises CurrentInsertNeedleBedTypeChanged only on a real change.
        /// </summary>
        public InsertNeedleBedType CurrentInsertNeedleBedType
        {
            get
            {
                return this.currentInsertNeedleBedType;
            }

            set
            {
                if (this.currentInsertNeedleBedType != value)
                {
                    this.currentInsertNeedleBedType = value;
                    this.currentInsertNeedleBedTypeChanged.LockedRaise(this, new EventArgs<InsertNeedleBedType>(this.currentInsertNeedleBedType));
                }
            }
        }

        /// <summary>
        /// Copies the delegate into a local before testing it, so a handler removed on another
        /// thread between the null check and the call cannot cause a null reference.
        /// </summary>
        protected void OnCurrentDrawingToolEchoModeChanged(bool value)
        {
            var handler = this.CurrentDrawingToolEchoModeChanged;
            if (handler != null)
            {
                handler(this, value);
            }
        }

        /// <summary>
        /// Starts as InsertRangeOptions(false, StateDirection.Forward). Whether two values count as
        /// equal depends on the != operator of InsertRangeOptions; only values judged different are
        /// stored and raised.
        /// </summary>
        public InsertRangeOptions CurrentInsertRangeOptions
        {
            get
            {
                return this.currentInsertOptions;
            }

            set
            {
                if (this.currentInsertOptions != value)
                {
                    this.currentInsertOptions = value;
                    this.currentInsertOptionsChanged.LockedRaise(this, new EventArgs<InsertRangeOptions>(value));
                }
            }
        }

        /// <inheritdoc/>
        public ITelrozoSelectionService TelrozoSelectionService
        {
            // Resolved from the dependency injection factory on first read and then cached. If the
            // factory returns null, the next read tries again.
            get
            {
                if (this.selectionService == null)
                {
                    this.selectionService = DependencyInjectionFactory.GetInstance<ITelrozoSelectionService>();
                }

                return this.selectionService;
            }
        }

        /// <inheritdoc/>
        public IStateMachine StateMachine
        {
            // The state machine is created with its field and is disposed by Dispose when
            // disposing is true.
            get
            {
                return this.stateMachine;
            }
        }

        /// <inheritdoc/>
        public Queue<OutputWindowMessage> OutputMessage
        {
            // Returns the live queue, not a copy. Handle enqueues under a lock on this same queue
            // object, so readers on other threads can lock on it for their dequeues.
            get
            {
                return this.outputMessageQueue;
            }

            private set
            {
                this.outputMessageQueue = value;
            }
        }

        /// <summary>
        /// Assigning the presenter already held, including null twice, returns early. A change is
        /// stored first and then published to the event aggregator as a
        /// TopLevelDataPresenterChangedMessage carrying the new presenter, which may be null.
        /// </summary>
        public ITopLevelDataPresenter TopLevelDataPresenter
        {
            get
            {
                return this.topLevelDataPresenter;
            }

            set
            {
                if (this.topLevelDataPresenter == value)
                {
                    return;
                }

                this.topLevelDataPresenter = value;

                TopLevelDataPresenterChangedMessage message = new TopLevelDataPresenterChangedMessage();
                message.NewTopLevelPresenter = value;
                EventAggregator.Publish(message);
            }
        }

        /// <inheritdoc/>
        public void Handle(OutputWindowMessage message)
        {
            // Every message is queued, even when no WPF application is running. The lock is held
            // only for the enqueue itself.
            lock (this.outputMessageQueue)
            {
                this.outputMessageQueue.Enqueue(message);
            }

            // The output control is asked to refresh only when an application exists and the
            // factory yields an instance. RefreshList runs outside the queue lock, so the lock is
            // not held while the control refreshes.
            if (Application.Current != null)
            {
                var outputAction = DependencyInjectionFactory.GetInstance<IOutputControl>();
                if (outputAction != null)
                {
                    outputAction.RefreshList();
                }
            }
        }

        #region IDisposable

        /// <inheritdoc/>
        public void Dispose()
        {
            // Follows the usual dispose pattern: the unhooking happens in Dispose(true), and
            // finalization is suppressed afterwards.
            this.Dispose(disposing: true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Occurs when Changed.
        /// </summary>
        public event EventHandler<EventArgs<string>> Changed
        {
            add
            {
                this.changed.Add(value);
            }

            remove
            {
                this.changed.Remove(value);
            }
        }

        /// <summary>
        /// Occurs when CurrentInsertOptions changed.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1003:UsePropertiesWhereAppropriate", Justification = "")]
        public event EventHandler<EventArgs<InsertRangeOptions>> CurrentInsertRangeOptionsChanged
        {
            // Raised by the CurrentInsertRangeOptions setter after the new options are stored,
            // with those options as argument.
            add
            {
                this.currentInsertOptionsChanged.Add(value);
            }

            remove
            {
                this.currentInsertOptionsChanged.Remove(value);
            }
        }

        /// <summary>
        /// Occurs when ResetOccured.
        /// </summary>
        public event EventHandler ResetOccured
        {
            add
            {
                this.resetOccured.Add(value);
            }

            remove
            {
                this.resetOccured.Remove(value);
            }
        }

        /// <summary>
        /// Occurs when PreviewResetOccured - a new pattern is about to be loaded. The bug Php8961
        /// shows that the last deleted needle has to be cleared on loading.
        /// </summary>
        public event EventHandler PreviewResetOccured
        {
            add
            {
                this.previewResetOccured.Add(value);
            }

            remove
            {
                this.previewResetOccured.Remove(value);
            }
        }

        /// <summary>
        /// Returns from a temporary delete or insert needle/row tool to the command remembered in
        /// lastActiveCommand. It goes through the CurrentActiveDrawingTool setter, so all preview
        /// and change events fire and a new drawing is built. With any other drawing active, or
        /// with nothing remembered, it does nothing.
        /// </summary>
        public void CheckAndSetLastDrawing()
        {
            if (this.currentActiveIDrawing is IDrawingDeleteNeedle ||
                this.currentActiveIDrawing is IDrawingDeleteRow ||
                this.currentActiveIDrawing is IDrawingInsertNeedle ||
                this.currentActiveIDrawing is IDrawingInsertRow)
            {
                if (this.lastActiveCommand != null)
                {
                    this.CurrentActiveDrawingTool = this.lastActiveCommand;
                }
            }
        }

        /// <summary>
        /// Raise the reset event
        /// </summary>
        public void Reset()
        {
            // Order matters here. PreviewResetOccured handlers run while the delete-needle element
            // still exists, then it is cleared, and only then do ResetOccured handlers run against
            // the cleared state.
            this.previewResetOccured.LockedRaise(this, EventArgs.Empty);
            this.DrawingAttributes.ResetDeleteNeedleElement();
            this.resetOccured.LockedRaise(this, EventArgs.Empty);
        }

        /// <summary>
        /// Frees all used resources.
        /// </summary>
        /// <param name = "disposing">True if disposing, false otherwise.</param>
        protected void Dispose(bool disposing)
        {
            // A second call does nothing. With disposing false, only the knitting element table
            // handler is removed; the inter-process callback and the state machine are left as
            // they are.
            if (!this.isDisposed)
            {
                if (disposing)
                {
                    var interProcessData = DependencyInjectionFactory.GetInstance<IInterProcessData>();
                    interProcessData[IPKeyVersionIndependent.KeDbDataChanged] -= this.InterProcessValueChanged;
                    this.StateMachine.Dispose();
                }

                // Tell the knitting element allocation table, that it doesn't have to report changes anymore.
                if (this.knittingElementAllocationTable != null)
                {
                    this.knittingElementAllocationTable.KedbDataChanged -= new EventHandler<KeDbDataMultiChangedMessage>(this.OnKeTableChanged);
                }
            }

            this.isDisposed = true;
        }

        #endregion IDisposable

        /// <summary>
        /// Removes the knitting element drawing attribute when its element is no longer
        /// held by the knitting element allocation table.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="message">The message.</param>
        private void OnKeTableChanged(object sender, KeDbDataMultiChangedMessage message)
        {
            // Nothing is done without a running application, or while the current state is not
            // pattern data.
            if (Application.Current == null)
            {
                return;
            }

            if (!(this.CurrentDrawingStateForSearchAndReplace is IPatternData))
            {
                return;
            }

            IDrawingAttributeKnittingElement drawingAttribute;
            // The boolean result of TryGetValue is not used; only whether the out value is null
            // decides whether anything follows.
            this.DrawingAttributes.TryGetValue(DrawingAttributeKind.KnittingElement, out drawingAttribute);
            if (drawingAttribute != null)
            {
                // Temporary elements are skipped. For the rest, the allocation table is queried
                // inside the InvokeAction callback, and the attribute is removed when the
                // element's Id no longer resolves to an IFatKnittingElement.
                if (!drawingAttribute.KnittingElementHost.KnittingElement.IsTemporary)
                {
                    Application.Current.InvokeAction(delegate
                    {
                        // A null lookup result also fails the is check, so an element that is gone
                        // entirely removes the attribute as well.
                        if (!(DependencyInjectionFactory.GetInstance<IKnittingElementAllocationTable>().GetFatElement(drawingAttribute.KnittingElementHost.KnittingElement.Parameter.Id) is IFatKnittingElement))
                        {
                            // Removal is by key, so whatever KnittingElement attribute is stored
                            // when the callback runs is removed, even if it differs from the one
                            // captured for the check.
                            this.DrawingAttributes.Remove(DrawingAttributeKind.KnittingElement);
                        }
                    });
                }
            }
        }

        /// <summary>
        /// The sender is always this service and the argument is a property name; the only names
        /// raised are CurrentActiveDrawingTool and CurrentActiveIDrawing.
        /// </summary>
        private void OnChanged(string name)
        {
            this.changed.LockedRaise(this, new EventArgs<string>(name));
        }

        /**
         * <summary>
         * Notifies the InterProcessData Receiver about value changes.
         * This method is a callback of the value updater instance and may be
         * called from an arbitrary thread (which may not be the UI thread)!
         * </summary>
         */
        private void InterProcessValueChanged(Enum value)
        {
            // Both gates are checked on the calling thread; the recalculation itself is handed to
            // Application.Current.InvokeAction.
            if (Application.Current == null)
            {
                return;
            }

            if (!(this.CurrentDrawingStateForSearchAndReplace is IPatternData))
            {
                return;
            }

            Application.Current.InvokeAction(this.ReCalculateAllColorsFromKnittingElements);
        }

        /// <summary>
        /// Re calculates all colors from knitting elements.
        /// </summary>
        private void ReCalculateAllColorsFromKnittingElements()
        {
            Guid id;
            // The GUID of the selected knitting element is stored inside the InterprocessData object
            // by the colorizer control.
            if (!Guid.TryParse(DependencyInjectionFactory.GetInstance<IInterProcessData>().GetExplorerSelectedKe(), out id))
            {
                return;
            }

            // The id is looked up in the allocation table. A result that is not an
            // IFatKnittingElement, or an element without KnittingElementData, ends the method.
            var knittingElement = DependencyInjectionFactory.GetInstance<IKnittingElementAllocationTable>().GetFatElement(id) as IFatKnittingElement;
            if (knittingElement == null)
            {
                return;
            }

            var iknitting = knittingElement.KnittingElementData;
            if (iknitting == null)
            {
                return;
            }

            // The element type decides which attribute is built and under which key it is stored.
            // Each branch takes a fresh host from the factory, assigns the element and stores the
            // attribute through the dictionary indexer, replacing any earlier value under that
            // key.
            switch (iknitting.KnittingElementType)
            {
                case KnittingElementTypes.DesignIntarsia:
                case KnittingElementTypes.DesignSquares:
                    {
                        // Intarsia and squares share one branch. For a DesignSquares element the
                        // type differs from DesignIntarsia, so the first conditional picks
                        // IControlDataMaRw and the second picks the DesignSquares key; an intarsia
                        // element gets IControlDataCARw and the DesignIntarsia key.
                        IDrawingAttributeCdOptions cdInformation =
                            DependencyInjectionFactory.GetInstance<IDrawingAttributeCdOptions>();
                        cdInformation.KnittingElementHost = DependencyInjectionFactory.GetInstance<IKnittingElementHost>();
                        cdInformation.KnittingElementHost.KnittingElement = iknitting;
                        cdInformation.ControlData = iknitting.KnittingElementType != KnittingElementTypes.DesignIntarsia
                                                           ? DependencyInjectionFactory.GetInstance<IControlDataMaRw>()
                                                           : DependencyInjectionFactory.GetInstance<IControlDataCARw>();
                        // The region is set to RegionIdStandardLeft through the host's element
                        // after assignment, as in the jacquard and default branches; the shape
                        // branch does not set a region.
                        cdInformation.KnittingElementHost.KnittingElement.Parameter.Region = KnittingElementRegions.RegionIdStandardLeft;
                        this.DrawingAttributes[
                                              iknitting.KnittingElementType == KnittingElementTypes.DesignIntarsia
                                              ? DrawingAttributeKind.DesignIntarsia
                                              : DrawingAttributeKind.DesignSquares
                                             ] = cdInformation;
                        break;
                    }

                case KnittingElementTypes.ShapeNarrowing:
                case KnittingElementTypes.ShapeWidening:
                case KnittingElementTypes.ShapeCastOn:
                case KnittingElementTypes.ShapeBindOff:
                case KnittingElementTypes.ShapeSelvedge:
                    {
                        // Shape elements get needle data instead. The needle count comes from the
                        // element's Width parameter, and the shape flags are set to the underlying
                        // narrowing look for this element type before the host is attached.
                        IDrawingAttributeShapeNeedleData shapeNeedleData = DependencyInjectionFactory.GetInstance<IDrawingAttributeShapeNeedleData>();
                        shapeNeedleData.NeedleCount = iknitting.Parameter.Width;
                        shapeNeedleData.CheckAndSetShapeFlags(shapeNeedleData.ShapeFlags.SetNarrowingLook(ShapeNarrowingLook.Underlying), iknitting.KnittingElementType);
                        shapeNeedleData.KnittingElementHost = DependencyInjectionFactory.GetInstance<IKnittingElementHost>();
                        shapeNeedleData.KnittingElementHost.KnittingElement = iknitting;
                        // Update is called on the host only in this branch, after the element is
                        // assigned. All five shape types are stored under the single
                        // ShapeNeedleData key.
                        shapeNeedleData.KnittingElementHost.Update();
                        this.DrawingAttributes[DrawingAttributeKind.ShapeNeedleData] = shapeNeedleData;
                        break;
                    }

                case KnittingElementTypes.JacquardPattern:
                    {
                        // Jacquard patterns are stored under JacquardPicture with the front
                        // picture side. That is the same key GetDrawingAttributeKind returns for
                        // the three JacquardPicture control data kinds.
                        IDrawingAttributeJacquard drawingAttributeJacquard = DependencyInjectionFactory.GetInstance<IDrawingAttributeJacquard>();
                        drawingAttributeJacquard.PictureSide = JacquardPictureSide.Front;

                        drawingAttributeJacquard.KnittingElementHost = DependencyInjectionFactory.GetInstance<IKnittingElementHost>();
                        drawingAttributeJacquard.KnittingElementHost.KnittingElement = iknitting;
                        drawingAttributeJacquard.KnittingElementHost.KnittingElement.Parameter.Region = KnittingElementRegions.RegionIdStandardLeft;
                        this.DrawingAttributes[DrawingAttributeKind.JacquardPicture] = drawingAttributeJacquard;
                        break;
                    }

                default:
                    {
                        // Every other element type is stored under KnittingElement.
                        // OnKeTableChanged checks this key and removes the attribute once the
                        // allocation table no longer holds the element.
                        IDrawingAttributeKnittingElement drawingAttribute = DependencyInjectionFactory.GetInstance<IDrawingAttributeKnittingElement>();
                        drawingAttribute.KnittingElementHost = DependencyInjectionFactory.GetInstance<IKnittingElementHost>();
                        drawingAttribute.KnittingElementHost.KnittingElement = iknitting;
                        drawingAttribute.KnittingElementHost.KnittingElement.Parameter.Region = KnittingElementRegions.RegionIdStandardLeft;
                        this.DrawingAttributes[DrawingAttributeKind.KnittingElement] = drawingAttribute;
                        break;
                    }
            }
        }
    }
}

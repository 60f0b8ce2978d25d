using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using Lanvemex.Components.Business;
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.Data.PatternData.Tables;
using Lanvemex.Components.UI.TelrozoViews.Common.DrawingTools;
using Lanvemex.Components.UI.TelrozoViews.Common.Helpers;
using Lanvemex.Components.UI.TelrozoViews.Common.Interfaces;
using Lanvemex.Components.UI.TelrozoViews.Common.ViewModels;
using Lanvemex.Components.UI.ITelrozoViews.DrawingTools;
using ActiproSoftware.Windows.Controls.Ribbon.Input;
using Lanvemex.Components.UI.MainWindow;
using Lanvemex.Components.UI.Services;
using Lanvemex.Components.ViewModelFactory;
using Lanvemex.Extensions;

namespace Lanvemex.Components.UI.TelrozoViews.Common.ViewModels.SingleShapeParts
{
    /// <summary>
    /// Base of view model of main shape lines.
    /// </summary>
    public class MainShapeLineViewModelBase : SingleShapePartViewModel, IZIndexed
    {
        private bool isCleaned;
        private ActionRibbonCommand showShapeLinePropertiesCommand;

        /// <summary>
        /// Initializes a new instance of the <see cref="MainShapeLineViewModelBase"/> class.
        /// </summary>
        /// <param name="telrozoSingleShapeViewModel">The TELROZO single shape view model.</param>
        /// <param name="tableItemShapeLineViewModel">The ViewModel for TableItemShapeLine.</param>
        /// <seealso cref="Lanvemex.Components.UI.TelrozoViews.Common.ViewModels.SingleShapeParts.SingleShapePartViewModel"/>
        /// <seealso cref="Lanvemex.Components.UI.TelrozoViews.Common.Interfaces.IZIndexed"/>
        public MainShapeLineViewModelBase(TelrozoSingleShapeViewModel telrozoSingleShapeViewModel,
            ITableItemShapeLineViewModel tableItemShapeLineViewModel) :
            base(telrozoSingleShapeViewModel)
        {
            TableItemShapeLineViewModel = tableItemShapeLineViewModel;
            // Mirroring is evaluated once and the property is get-only, so it keeps the value it
            // had when this view model was created.
            IsLineMirrored = telrozoSingleShapeViewModel.TelrozoViewViewModelBase.Shaping.SingleShapeBusiness.IsShapeLineMirroredOverOrigin(TableItemShapeLineViewModel);
            // The unit is chosen once, at construction. RasterizedInfos is not rebuilt here when
            // the view unit changes later, only cleared in Cleanup.
            RasterizedInfos = telrozoSingleShapeViewModel.TelrozoViewViewModelBase.IsViewInStitchUnit ? ConvertZeroBasedToAbsolutePositionInStitches() : ConvertZeroBasedPositionsToAbsolutePositionInCm();
            AttachEvents();
        }

        /// <summary>
        /// Gets a value indicating whether shape line is located in left part of shape element.
        /// </summary>
        /// <value>
        /// <c>true</c> if this shape line located in left part (X stitch values is negative); otherwise, <c>false</c>.
        /// </value> 
        internal bool IsLocationLeftHalf => TableItemShapeLineViewModel.LineLocationForMainLine == LineLocation.LeftHalf;

        /// <summary>
        /// Gets the ViewModel for the TableItemShapeLine.
        /// </summary>
        /// <value>The ViewModel for the TableItemShapeLine.</value>
        internal ITableItemShapeLineViewModel TableItemShapeLineViewModel { get; }

        /// <summary>
        /// Gets/sets the Z-Index order of shape lines.
        /// </summary>
        public int ZIndex { get; set; }

        /// <summary>
        /// Gets the TableItemGradingPointViewModel of TableItemShapeLine.
        /// </summary>
        /// <value>The ViewModel for TableItemGradingPoint.</value>
        internal ITableItemGradingPointViewModel TableItemGradingPointViewModel => TableItemShapeLineViewModel.TableItemGradingPointViewModel;

        /// <summary>
        /// Gets a value indicating whether is shape line main string in shape element. IsStartGeometry is true indicating that shape line is located at the start of string in shape element.
        /// </summary>
        /// <value>
        /// <c>true</c> if is start geometry; otherwise, <c>false</c>.
        /// </value>
        internal bool IsStartGeometry => TableItemShapeLineViewModel?.IsStartGeometry ?? false;

        /// <summary>
        /// Gets the IShapeElement to which shape line is belong.
        /// </summary>
        /// <value>
        /// The shape element.
        /// </value>
        internal IShapeElement ShapeElement => TableItemShapeLineViewModel.ShapeElementViewModel.ShapeElement;

        /// <summary>
        /// Gets the RibbonCommand to show detail properties of the shape line.
        /// </summary>
        internal ActionRibbonCommand ShowShapeLinePropertiesCommand
        {
            get
            {
                // The command is created lazily on first access and then reused until Cleanup
                // clears it.
                if (showShapeLinePropertiesCommand != null)
                {
                    return showShapeLinePropertiesCommand;
                }

                showShapeLinePropertiesCommand = new ActionRibbonCommand(
                        OnShowShapeLinePropertiesCommandExecute,
                        OnShowShapeLinePropertiesCommandCanExecute,
                        true);
                        
                // The text and appearance for the command come from the shared
                // ShowShapeLineProperties definition.
                LanvemexCommands.InitActionRibbonCommandFromLanvemexCommand(LanvemexCommands.ShowShapeLineProperties, showShapeLinePropertiesCommand);
                return showShapeLinePropertiesCommand;
            }
        }

        /// <summary>
        /// Gets the IToolWindowManagerService.
        /// </summary>
        internal IToolWindowManagerService ToolWindowManagerService => DependencyInjectionFactory.GetInstance<IApplicationService>().ToolWindowManagerService;

        /// <summary>
        /// Gets a value indicating whether there are some errors in shape line.
        /// </summary>
        /// <value>
        /// <c>true</c> if there are some errors located in shape line; otherwise, <c>false</c>.
        /// </value>
        internal bool IsLineError => TableItemShapeLineViewModel?.ErrorState != ShapeLineErrorState.None;

        /// <summary>
        /// Gets stitched steppings of each sub line according to start point.
        /// </summary>
        internal IEnumerable<SubLineRasterizedInfo> RasterizedInfos { get; private set; }

        /// <summary>
        /// Gets a value indicating whether shape line is mirrored over origin of shape element.
        /// </summary>
        /// <value>
        /// <c>true</c> if line is mirrored; otherwise, <c>false</c>.
        /// </value>
        internal bool IsLineMirrored { get; }

        /// <summary>
        /// Gets a value indicating whether shape line is located in right part of shape element.
        /// </summary>
        /// <value>
        /// <c>True</c> if this shape line located in right part (X stitch value is positive or zero); otherwise, <c>False</c>.
        /// </value>
        internal bool IsLocationRightHalf => TableItemShapeLineViewModel.LineLocationForMainLine == LineLocation.RightHalf;

        /// <summary>
        /// Gets the Key16 of TableItemShapeLine.
        /// </summary>
        internal Key16 TableItemShapeLineKey => TableItemShapeLineViewModel?.Key ?? default(Key16);

        /// <summary>
        /// Gets the absolute SizeX (width in stitch direction) / SizeY (width in cell direction) in stitch unit based on the end point of the shape line.<br />
        /// <para>
        /// Abs(SizeX) and Abs(SizeY) is the bounding role stitch size of each shape line.</para>
        /// <para>
        /// <see cref="System.Windows.Size.Width"/> = SizeX, <see cref="Size.Height"/> = SizeY</para>
        /// </summary>
        internal Size TotalStitchSize => TableItemShapeLineViewModel != null
            ? new Size(Math.Abs(TableItemShapeLineViewModel.LineSizeXInStitches), Math.Abs(TableItemShapeLineViewModel.LineSizeYInStitches))
            : default(Size);

        /// <summary>
        /// Gets the ActionRibbonCommand command to show ToolWindow with shape line related graded rasterized data. 
        /// </summary>
        internal ActionRibbonCommand ShowShapeLineDetailsViewCommand => DependencyInjectionFactory.GetInstance<IApplicationService>().ToolWindowManagerService.ShowShapeLineDetailsViewCommand;

        /// <summary>
        /// Attach all events.
        /// </summary>
        private void AttachEvents()
        {
            // Both subscriptions are made on the table item view model passed in, so it must not
            // be null when the constructor runs.
            TableItemShapeLineViewModel.ItemChanged += MainLineTableItemShapeLineViewModelOnItemChanged;
            TableItemShapeLineViewModel.RasterizeInformationViewModel.ItemChanged += RasterizeInformationOnItemChanged;
        }

        /// <summary>
        /// Cleanup references and set <see cref="MainShapeLineViewModelBase.isCleaned"/> = <c>True</c>.
        /// </summary>
        public override void Cleanup()
        {
            // The flag is set first so that the symmetric end point CanExecute returns false from
            // this point on, even if a command is still queried.
            isCleaned = true;
            // Clearing the cached command means a later access to ShowShapeLinePropertiesCommand
            // builds a new instance.
            showShapeLinePropertiesCommand = null;
            RasterizedInfos = null;
            // Both handlers attached in AttachEvents are removed here. Any new subscription added
            // there must also be removed here.
            TableItemShapeLineViewModel.RasterizeInformationViewModel.ItemChanged -= RasterizeInformationOnItemChanged;
            TableItemShapeLineViewModel.ItemChanged -= MainLineTableItemShapeLineViewModelOnItemChanged;
            base.Cleanup();
        }

        /// <summary>
        /// Processes the ItemChanged event of the TableItemShapeLineViewModel.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="eventArgs">The <see cref="EventArgs{TableItemShapeLineViewModelChangedProperties}"/> instance containing the event data.</param>
        private void MainLineTableItemShapeLineViewModelOnItemChanged(
            object sender,
            EventArgs<TableItemShapeLineViewModelProperties> eventArgs)
        {
            switch (eventArgs.Argument)
            {
                case TableItemShapeLineViewModelProperties.IsStartGeometry:
                    {
                        // Each flag is OR-ed into the accumulated set rather than assigned, so
                        // flags raised earlier in the same transaction are kept. Changing the
                        // start geometry affects lines, dimensions, knitting range placement and
                        // grading point groups together.
                        TelrozoSingleShapeViewModel.UpdateKindAfterTransaction |= UpdateKindAfterTransaction.ShapeLines;
                        TelrozoSingleShapeViewModel.UpdateKindAfterTransaction |= UpdateKindAfterTransaction.ControlDimensions;
                        TelrozoSingleShapeViewModel.UpdateKindAfterTransaction |= UpdateKindAfterTransaction.GradingDimensions;
                        TelrozoSingleShapeViewModel.UpdateKindAfterTransaction |= UpdateKindAfterTransaction.KnittingRangePlacement;
                        TelrozoSingleShapeViewModel.UpdateKindAfterTransaction |= UpdateKindAfterTransaction.GradingPointsGroups;
                    }
                    break;
                // The line and its point are drawn from these positions, so a change of them (an
                // undo's too) rebuilds the lines when the transaction closes.
                case TableItemShapeLineViewModelProperties.TargetPositionInCm:
                case TableItemShapeLineViewModelProperties.AbsolutePositionInCm:
                case TableItemShapeLineViewModelProperties.ExtendInCm:
                    TelrozoSingleShapeViewModel.UpdateKindAfterTransaction |= UpdateKindAfterTransaction.ShapeLines;
                    break;
                case TableItemShapeLineViewModelProperties.ErrorState:
                    {
                        // A copy of the current list is assigned back so the property receives a
                        // new list instance holding the same items, instead of the same reference.
                        var kList = TelrozoSingleShapeViewModel.MainShapeLineViewModelsOfAllShapeElements.ToList();
                        TelrozoSingleShapeViewModel.MainShapeLineViewModelsOfAllShapeElements = kList;
                    }
                    break;
                case TableItemShapeLineViewModelProperties.ChildKeys:
                    TelrozoSingleShapeViewModel.UpdateKindAfterTransaction |= UpdateKindAfterTransaction.ShapeLines;
                    break;
                case TableItemShapeLineViewModelProperties.SizeInStitches:
                    TelrozoSingleShapeViewModel.UpdateKindAfterTransaction |= UpdateKindAfterTransaction.ShapeLines;
                    break;
                // These properties need no redraw from this view model. They are listed so that
                // each known value is handled explicitly.
                case TableItemShapeLineViewModelProperties.None:
                case TableItemShapeLineViewModelProperties.EdRuleExtension:
                case TableItemShapeLineViewModelProperties.EdRuleInflowInStitches:
                case TableItemShapeLineViewModelProperties.EdRuleLengthChangeInCm:
                case TableItemShapeLineViewModelProperties.EdRuleLengthChangeInStitches:
                case TableItemShapeLineViewModelProperties.EdRuleLengthForAligningAbsoluteInCm:
                case TableItemShapeLineViewModelProperties.EdRuleLengthForAligningAbsoluteInStitches:
                case TableItemShapeLineViewModelProperties.EdRuleLengthForAligningRelativeInCm:
                case TableItemShapeLineViewModelProperties.EdRuleLengthForAligningRelativeInStitches:
                case TableItemShapeLineViewModelProperties.EdRuleLengthInCm:
                case TableItemShapeLineViewModelProperties.EdRuleLengthInStitches:
                case TableItemShapeLineViewModelProperties.EdRuleLengthWithoutReinforcingInCm:
                case TableItemShapeLineViewModelProperties.EdRuleLengthWithoutReinforcingInStitches:
                case TableItemShapeLineViewModelProperties.EdRuleModifyLengthsInCm:
                case TableItemShapeLineViewModelProperties.EdRuleModifyLengthsInStitches:
                case TableItemShapeLineViewModelProperties.EdRuleOutflowInStitches:
                case TableItemShapeLineViewModelProperties.EdRuleTemplate:
                case TableItemShapeLineViewModelProperties.EdRuleWeave:
                case TableItemShapeLineViewModelProperties.GuideLine:
                case TableItemShapeLineViewModelProperties.HasChild:
                case TableItemShapeLineViewModelProperties.HasControl:
                case TableItemShapeLineViewModelProperties.HasGrading:
                case TableItemShapeLineViewModelProperties.HasLine:
                case TableItemShapeLineViewModelProperties.IMarkDefinition:
                case TableItemShapeLineViewModelProperties.MarkForModifyingLengths:
                case TableItemShapeLineViewModelProperties.SharpnessForPointClipping:
                case TableItemShapeLineViewModelProperties.SharpnessForPointClippingTolerance:
                case TableItemShapeLineViewModelProperties.SizeInCm:
                case TableItemShapeLineViewModelProperties.TableOfShapeFormSelection:
                case TableItemShapeLineViewModelProperties.TableOfStitchQuality:
                case TableItemShapeLineViewModelProperties.TableOfStitchQualityChild:
                case TableItemShapeLineViewModelProperties.TableOfStitchWidth:
                case TableItemShapeLineViewModelProperties.TableOfStitchWidthChild:
                case TableItemShapeLineViewModelProperties.TableOfSubLineMark:
                case TableItemShapeLineViewModelProperties.TableOfSubLineTemplate:
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Processes the ItemChanged event of the RasterizeInformation.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="eventArgs">The <see cref="EventArgs{RasterizeInformationProperties}"/> instance containing the event data.</param>
        private void RasterizeInformationOnItemChanged(
            object sender,
            EventArgs<RasterizeInformationProperties> eventArgs)
        {
            switch (eventArgs.Argument)
            {
                // Of the rasterize information changes, only the deflection triggers a shape line
                // redraw. All other properties are ignored.
                case RasterizeInformationProperties.DeflectionInCm:
                    TelrozoSingleShapeViewModel.UpdateKindAfterTransaction |= UpdateKindAfterTransaction.ShapeLines;
                    break;
            }
        }

        /// <summary>
        /// Convert to absolute positions of sub lines based on cm unit. Absolute start position in cm is defined by the SteppingsInCm with base of zero position and stitched steppings between each sub line for stitched mode.
        /// Final result will return by enumerable with the first value is refer to ZPM1 and the final value is refer to the input DataItemShapeLine
        /// </summary>
        /// <returns>A IEnumerable of SubLineRasterizedInfo</returns>
        private IEnumerable<SubLineRasterizedInfo> ConvertZeroBasedPositionsToAbsolutePositionInCm()
        {
            // Positions are built backwards from the line's absolute end position in cm. Each
            // earlier sub line start is found by subtracting the stepping that leads into it.
            var startPoint = TableItemShapeLineViewModel.AbsolutePositionInCm;
            var shapeLineKeys = TableItemShapeLineViewModel.DataItem.RasterizeInformation.ShapeLineKeys;
            var steps = TableItemShapeLineViewModel.DataItem.RasterizeInformation.SteppingsInCm;
            // If the data has no keys or no steppings, there are no sub lines to place, so the
            // line draws no rasterized steps.
            if (shapeLineKeys == null || steps == null)
            {
                return Enumerable.Empty<SubLineRasterizedInfo>();
            }

            // The first entry is the end point itself and carries the last key. The result
            // therefore has steps.Length + 1 entries, and shapeLineKeys must hold at least
            // steps.Length keys or the indexer below throws.
            IList<SubLineRasterizedInfo> absoluteRasterizedInfos =
                new List<SubLineRasterizedInfo> { new SubLineRasterizedInfo { Position = startPoint, TableItemShapeLineKey = shapeLineKeys.LastOrDefault() } };

            // Example: end (10,5) with steps [(2,1),(3,2)] gives (10,5), then (7,3) with key 1,
            // then (5,2) with key 0.
            for (var i = steps.Length - 1; i >= 0; i--)
            {
                startPoint = startPoint.Subtract(steps[i].ToPoint());
                var shapeLineRasterizedInfo = new SubLineRasterizedInfo { Position = startPoint, TableItemShapeLineKey = shapeLineKeys[i] };
                absoluteRasterizedInfos.Add(shapeLineRasterizedInfo);
            }

            // Reversing puts the list in drawing order from the first sub line to the end point.
            // In the example above this gives (5,2), (7,3), (10,5). With an empty steps array only
            // the end point is returned.
            return absoluteRasterizedInfos.Reverse();
        }

        /// <summary>
        /// Convert the zero base of positions in stitch unit to absolute position of each sub line.
        /// Absolute start position in stitch unit is found from the SteppingsInStitches by starting at the abolsute point of the input data item.
        /// Then it will find the absolute point of the previous sub lines by subtracting the absolute point of the sub line with the steppings.
        /// </summary>
        /// <returns>A IEnumerable of SubLineRasterizedInfo</returns>
        private IEnumerable<SubLineRasterizedInfo> ConvertZeroBasedToAbsolutePositionInStitches()
        {
            // The stitch variant starts from EndPosInStitches rather than AbsolutePositionInCm.
            // Apart from that and the steppings it reads, it follows the same backward walk as the
            // cm variant.
            var startPoint = TableItemShapeLineViewModel.DataItem.RasterizeInformation.EndPosInStitches.ToPoint();
            var shapeLineKeys = TableItemShapeLineViewModel.DataItem.RasterizeInformation.ShapeLineKeys;
            var steps = TableItemShapeLineViewModel.DataItem.RasterizeInformation.SteppingsInStitches;
            if (shapeLineKeys == null || steps == null)
            {
                return Enumerable.Empty<SubLineRasterizedInfo>();
            }

            // As in the cm variant, the end point is the first entry and takes the last key, so
            // keys must not be fewer than steps.
            IList<SubLineRasterizedInfo> absoluteRasterizedInfos =
                new List<SubLineRasterizedInfo> { new SubLineRasterizedInfo { Position = startPoint, TableItemShapeLineKey = shapeLineKeys.LastOrDefault() } };

            for (var i = steps.Length - 1; i >= 0; i--)
            {
                startPoint = startPoint.Subtract(steps[i].ToPoint());
                var shapeLineRasterizedInfo = new SubLineRasterizedInfo { Position = startPoint, TableItemShapeLineKey = shapeLineKeys[i] };
                absoluteRasterizedInfos.Add(shapeLineRasterizedInfo);
            }

            // The sequence runs from the first sub line to the end point, with steps.Length + 1
            // entries.
            return absoluteRasterizedInfos.Reverse();
        }

        /// <summary>
        /// Creates the actions for ShapeLine.
        /// </summary>  
        /// <returns>The actions for ShapeLine as <see cref="IEnumerable{ActionRibbonCommand}"/>.</returns>
        /// <seealso cref="ActionRibbonCommand"/>
        /// <seealso cref="SingleShapePartViewModel.CreateActions"/>
        protected override IEnumerable<ActionRibbonCommand> CreateActions()
        {
            // The global status is read once here. The three TelrozoSelectionService commands below
            // are shared instances, not created per line.
            IGlobalStatus globalStatus = DependencyInjectionFactory.GetInstance<IGlobalStatus>();

            var newSymmetricalEndPointDrawingToolCommand = new ActionRibbonCommand(
                NewSymmetricalEndPointDrawingToolCommand_Executed,
                NewSymmetricalEndPointDrawingToolCommand_CanExecute,
                false);

            ActionRibbonCommandHelper.InitAsNewSymmetricalEndPointCommand(newSymmetricalEndPointDrawingToolCommand);
            // The method is an iterator, so the commands are created anew each time the sequence
            // is enumerated.
            yield return newSymmetricalEndPointDrawingToolCommand;

            var newAsymmetricalEndPointDrawingToolCommand = new ActionRibbonCommand(
                NewAsymmetricalEndPointDrawingToolCommand_Executed,
                (obj) => true,
                false);

            ActionRibbonCommandHelper.InitAsNewEndPointAsymmetricalCommand(newAsymmetricalEndPointDrawingToolCommand);
            yield return newAsymmetricalEndPointDrawingToolCommand;

            var copyPropertiesDrawingToolCommand = new ActionRibbonCommand(
               CopyPropertiesDrawingToolCommand_Executed,
               (obj) => true,
               false);

            ActionRibbonCommandHelper.InitAsCopyPropertiesCommand(copyPropertiesDrawingToolCommand);
            yield return copyPropertiesDrawingToolCommand;

            // A null entry is yielded between the line's own commands and the shared commands.
            // Consumers of this sequence receive it as an item.
            yield return null;

            yield return globalStatus.TelrozoSelectionService.CopyShapeMarkLineDependedToMirroredShapeLineCommand;
            yield return globalStatus.TelrozoSelectionService.ApplyShapeLineCurvePropertiesInOtherSizesCommand;
            yield return globalStatus.TelrozoSelectionService.ApplyShapeMarkLineDependedInOtherSizesCommand;
            yield return ShowShapeLinePropertiesCommand;
            yield return ShowShapeLineDetailsViewCommand;
        }

        /// <summary>
        /// Whether the command <see cref="ShowShapeLinePropertiesCommand"/> can be executed.
        /// </summary>
        /// <param name="obj">Command parameter</param>
        /// <returns>
        /// Whether the command can be executed.
        /// </returns>
        private bool OnShowShapeLinePropertiesCommandCanExecute(object obj)
        {
            // A null or non-checkable parameter skips the check state update. The command is
            // always reported as executable.
            if (obj is ICheckableCommandParameter kCommandParameter) // if null, then called from button, and button is always possible
            {
                // The check state is reset first, so it stays unchecked unless the properties tool
                // window exists and is open.
                kCommandParameter.IsChecked = false;
                if (ToolWindowManagerService.ExistToolWindowShapeLineProperties())
                {
                    var kToolWindowShapeLineProperties = ToolWindowManagerService.GetToolWindowShapeLineProperties();
                    kCommandParameter.IsChecked = kToolWindowShapeLineProperties is object && kToolWindowShapeLineProperties.IsOpen;
                }

                // The parameter is marked as handled once its check state has been set.
                kCommandParameter.Handled = true;
            }

            return true;
        }

        /// <summary>
        /// Execute the command <see cref="ShowShapeLinePropertiesCommand"/>.
        /// </summary>
        private void OnShowShapeLinePropertiesCommandExecute()
        {
            // The tool window is toggled only when the service returns one. With null nothing
            // happens.
            ToolWindowManagerService.GetToolWindowShapeLineProperties()?.Toggle();
        }

        /// <summary>
        /// Sets this shape line as source of the copy properties command handler.
        /// </summary>
        private void CopyPropertiesDrawingToolCommand_Executed()
        {
            // This shape line becomes the source that the drawing tools controller uses when
            // copying properties.
            ViewModelCommandHelper.SetCopyPropertiesCommandHandler(TelrozoSingleShapeViewModel.TelrozoViewViewModelBase.DrawingToolsController, this);
        }

        /// <summary>
        /// Executes the command to set the asymmetrical end point.
        /// </summary>
        private void NewAsymmetricalEndPointDrawingToolCommand_Executed()
        {
            NewEndPointAction(TelrozoDrawingToolKind.NewShapeLineEndAsymmetrical);
        }

        /// <summary>
        /// Whether the command to create a new symmetrical end point can be executed.
        /// </summary>
        private bool NewSymmetricalEndPointDrawingToolCommand_CanExecute(object obj)
        {
            // After Cleanup the line must not offer new end points, because its references have
            // been released.
            if (this.isCleaned)
            {
                return false;
            }

            // A symmetric end point needs both a point view model for this line's grading point in
            // the single shape, and business approval to insert another grading point before it.
            return this.TelrozoSingleShapeViewModel.MainShapeLinePointViewModelsOfAllShapeElements
                .FirstOrDefault(c => c.TableItemGradingPointViewModel.Equals(TableItemShapeLineViewModel.TableItemGradingPointViewModel)) != null && Shaping.GradingPointBusiness.CanBeInsertAnotherGradingPointBefore(TableItemShapeLineViewModel.TableItemGradingPointViewModel, true);
        }

        /// <summary>
        /// Executes the command to create a new symmetrical end point.
        /// </summary>
        private void NewSymmetricalEndPointDrawingToolCommand_Executed()
        {
            NewEndPointAction(TelrozoDrawingToolKind.NewShapeLineEndSymmetrical);
        }

        /// <summary>
        /// Execute drawing tool command to create a new end point.
        /// </summary>
        /// <param name="newDrawingToolKind">Kind of new DrawingTool.</param> 
        private void NewEndPointAction(TelrozoDrawingToolKind newDrawingToolKind)
        {
            DrawingToolsController drawingToolsController = TelrozoSingleShapeViewModel.TelrozoViewViewModelBase.DrawingToolsController;

            // If SetDrawingTool returns anything other than a new shape line point tool, including
            // null, no end point is created.
            if (!(drawingToolsController.SetDrawingTool(newDrawingToolKind) is NewShapeLinePointDrawingTool drawingTool))
            {
                return;
            }

            // Symmetry follows from the requested tool kind, so one method serves both the
            // symmetric and the asymmetric command.
            drawingTool.IsSymmetrical = newDrawingToolKind == TelrozoDrawingToolKind.NewShapeLineEndSymmetrical;
            // Single action mode means the tool creates one point for this request.
            drawingTool.IsMultiAction = false;
            // The point is placed at the position where the mouse action was registered, in cm.
            drawingTool.NewGradingPointAction(this, drawingToolsController.MouseButtonActionPositionInCm);
        }
    }
}

/*
 * Presents one shape mark of a single-shape view as a grading point whose position comes straight
 * from its table item, in stitch units or centimetres depending on the view. The constructor
 * subscribes to the table item's change event, and the handler turns each changed property into
 * update flags on the owning single-shape view model. CreateActions builds the mark's command
 * list, with null entries placed between groups of commands. Most commands hand their work to
 * helpers, the drawing tools controller or the grading point business logic. Cleanup sets a flag
 * that several can-execute handlers check, so those commands turn off once the model is torn down.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData.Tables;
using Lanvemex.Components.Infrastructure.System;
using Lanvemex.Components.UI.TelrozoViews.Common.DrawingTools;
using Lanvemex.Components.UI.TelrozoViews.Common.Helpers;
using Lanvemex.Components.UI.TelrozoViews.Common.Interfaces;
using Lanvemex.Components.UI.ITelrozoViews.DrawingTools;
using Lanvemex.Components.UI.MainWindow;
using Lanvemex.Components.UI.MainWindow.Views;
using Lanvemex.Components.UI.Services;
using Lanvemex.Components.ViewModelFactory;
using Lanvemex.Extensions;

namespace Lanvemex.Components.UI.TelrozoViews.Common.ViewModels.SingleShapeParts
{
  #region << Using >>
  using ActiproSoftware.Windows.Controls.Ribbon.Input;
  #endregion

  /// <summary>
  /// Shape mark view model with no position dependency.
  /// </summary>
  public sealed class FreeShapeMarkViewModel : TelrozoGradingPointViewModel
  {
    #region Fields

    /// <summary>
    /// Created on first read of ShowShapeMarkPropertiesCommand. Cleanup sets it back to null, so a
    /// later read builds a new command.
    /// </summary>
    private ActionRibbonCommand showShapeMarkPropertiesCommand;
    /// <summary>
    /// Set only by Cleanup. The symmetry, join-removal and middle-axis can-execute handlers return
    /// false while it is true.
    /// </summary>
    private bool isCleaned;

    #endregion

    #region << Constructors >> 

    /// <summary>
    /// The table item is stored before AttachEvents and before the position is read, because both
    /// reach it through the TableItemShapeMarkViewModel property.
    /// </summary>
    public FreeShapeMarkViewModel(TelrozoSingleShapeViewModel telrozoSingleShapeViewModel, ITableItemShapeMarkViewModel tableItemShapeMarkViewModel)
      : base(telrozoSingleShapeViewModel, tableItemShapeMarkViewModel.TableItemGradingPointViewModel)
    {
      TableItemShapeMarkViewModel = tableItemShapeMarkViewModel;

      // The z order is copied once here, and nothing in this class updates it later.
      ZIndex = tableItemShapeMarkViewModel.ZIndex;

      AttachEvents();

      // In stitch-unit views, the stitch position converted to a point is stored in PositionInCm.
      // Otherwise the centimetre position is used.
      PositionInCm = TelrozoSingleShapeViewModel.TelrozoViewViewModelBase.IsViewInStitchUnit
                   ? TableItemShapeMarkViewModel.DataItem.AbsolutePositionInStitches.ToPoint()
                   : TableItemShapeMarkViewModel.AbsolutePositionInCm;

      // Grading point setup runs last, after the z order and position are already set.
      GradingPointHelper.InitGradingPoint(this, tableItemShapeMarkViewModel.TableItemGradingPointViewModel);
    }

    #endregion

    #region << Properties >> 

    public ITableItemShapeMarkViewModel TableItemShapeMarkViewModel { get; set; }

    internal Key16 TableItemShapeMarkKey { get { return TableItemShapeMarkViewModel.Key; } }

    /// <summary>
    /// Resolved through the dependency injection factory on every read, with no caching.
    /// </summary>
    private IToolWindowManagerService ToolWindowManagerService
    {
      get { return DependencyInjectionFactory.GetInstance<IApplicationService>().ToolWindowManagerService; }
    }

    /// <summary>
    /// Built lazily. The label translation key is assigned after the shared command initialisation,
    /// so it is the last label value written here.
    /// </summary>
    internal ActionRibbonCommand ShowShapeMarkPropertiesCommand
    {
      get
      {
        if (showShapeMarkPropertiesCommand == null)
        {
          showShapeMarkPropertiesCommand = new ActionRibbonCommand(OnShowShapeMarkPropertiesCommandExecute, OnShowShapeMarkPropertiesCommandCanExecute, true);
          LanvemexCommands.InitActionRibbonCommandFromLanvemexCommand(LanvemexCommands.ShowShapeMarkProperties, showShapeMarkPropertiesCommand);
          showShapeMarkPropertiesCommand.LabelTranslationKey = "SingleShapeBox_Properties";
        }
        return showShapeMarkPropertiesCommand;
      }
    }

    #endregion

    #region << Methods >> 

    /// <summary>
    /// Attaches ITableItemShapeMarkViewModel.ItemChanged event of given TableItemShapeMarkViewModel.
    /// </summary>
    private void AttachEvents()
    {
      // Every subscription made here has to be removed in Cleanup, or the table item keeps this
      // view model referenced and keeps calling it.
      TableItemShapeMarkViewModel.ItemChanged += OnShapeMarkItemViewModelChanged;
    }

    /// <summary>
    /// The flag is set before anything else so can-execute queries that arrive during teardown
    /// already return false. Base cleanup runs last.
    /// </summary>
    public override void Cleanup()
    {
      isCleaned = true;
      TableItemShapeMarkViewModel.ItemChanged -= OnShapeMarkItemViewModelChanged;
      showShapeMarkPropertiesCommand = null;

      base.Cleanup();
    }

    /// <summary>
    /// Each case adds flags to the parent's UpdateKindAfterTransaction with |=, so they combine
    /// with flags already set. Property values not listed fall through the switch with no effect.
    /// </summary>
    private void OnShapeMarkItemViewModelChanged(object sender, EventArgs<TableItemRefShapeMarkProperties> eventArgs)
    {
      // Ignore changes that do not come from a shape mark view model.
      if (!(sender is ITableItemShapeMarkViewModel)) return;

      switch (eventArgs.Argument)
      {
        // Lengths changed. Update control lengths and grading lengths. Update knitting range too.
        case TableItemRefShapeMarkProperties.HelpValue:
          // A help value change needs the widest refresh: shape marks, control and grading
          // dimensions, knitting range placement and grading point groups.
          TelrozoSingleShapeViewModel.UpdateKindAfterTransaction |= UpdateKindAfterTransaction.ShapeMarks;
          TelrozoSingleShapeViewModel.UpdateKindAfterTransaction |= UpdateKindAfterTransaction.ControlDimensions;
          TelrozoSingleShapeViewModel.UpdateKindAfterTransaction |= UpdateKindAfterTransaction.GradingDimensions;
          TelrozoSingleShapeViewModel.UpdateKindAfterTransaction |= UpdateKindAfterTransaction.KnittingRangePlacement;
          TelrozoSingleShapeViewModel.UpdateKindAfterTransaction |= UpdateKindAfterTransaction.GradingPointsGroups;
          break;

        // Flags changed.
        case TableItemRefShapeMarkProperties.IsAbsolutePositionYFixedAllSizes:
        // Each of these flags only changes how the mark itself is handled, so only the shape marks
        // refresh is requested.
        case TableItemRefShapeMarkProperties.IsAbsolutePositionXFixedAllSizes:
        case TableItemRefShapeMarkProperties.IsXReductionRedundantValue:
        case TableItemRefShapeMarkProperties.IsPairingValue:
        case TableItemRefShapeMarkProperties.IsYUnevenSizesExceptionValue:
        case TableItemRefShapeMarkProperties.IsIdentRelevantValue:
          TelrozoSingleShapeViewModel.UpdateKindAfterTransaction |= UpdateKindAfterTransaction.ShapeMarks;
          break;

        // Don't cause an update.
        case TableItemRefShapeMarkProperties.HasIndependentYPosOffsetValue:
        // Listed so that it is explicit these offsets need no update. Leaving them out would have
        // the same effect.
        case TableItemRefShapeMarkProperties.HasIndependentXPosOffsetValue:
          break;
      }
    }
    #endregion

    #region Overrides of TelrozoGradingPointViewModel

    /// <summary>
    /// Each enumeration runs this iterator again and creates new command objects, except for the
    /// properties command and the arrange commands, which are shared instances. The four dimension
    /// commands are always yielded. Everything after them depends on the mark not being the origin
    /// point for all sizes.
    /// </summary>
    protected override IEnumerable<ActionRibbonCommand> CreateActions()
    {
      ActionRibbonCommand actionRibbonCommand = new ActionRibbonCommand(NewHorizontalDimension_Executed, _ => true);
      ActionRibbonCommandHelper.InitAsNewHorizontalDimensioningCommand(actionRibbonCommand);
      yield return actionRibbonCommand;

      actionRibbonCommand = new ActionRibbonCommand(NewVerticalDimension_Executed, _ => true);
      ActionRibbonCommandHelper.InitAsNewVerticalDimensioningCommand(actionRibbonCommand);
      yield return actionRibbonCommand;

      // A null entry between the grading dimension group and the control dimension group.
      yield return null;

      actionRibbonCommand = new ActionRibbonCommand(NewHorizontalControlDimension_Executed, _ => true);
      ActionRibbonCommandHelper.InitAsNewHorizontalControlDimensioningCommand(actionRibbonCommand);
      yield return actionRibbonCommand;

      actionRibbonCommand = new ActionRibbonCommand(NewVerticalControlDimension_Executed, _ => true);
      ActionRibbonCommandHelper.InitAsNewVerticalControlDimensioningCommand(actionRibbonCommand);
      yield return actionRibbonCommand;

      // A mark that is the origin point for all sizes gets only the four dimension commands.
      if (!TableItemShapeMarkViewModel.IsOriginPointAllSizes)
      {
        yield return null;

        actionRibbonCommand = new ActionRibbonCommand(MakeSymmetricalCommand_Executed, MakeSymmetricalCommand_CanExecute);
        ActionRibbonCommandHelper.InitAsMakeSymmetricalCommand(actionRibbonCommand);
        yield return actionRibbonCommand;

        actionRibbonCommand = new ActionRibbonCommand(RemoveSymmetryCommand_Executed, RemoveSymmetryCommand_CanExecute);
        ActionRibbonCommandHelper.InitAsRemoveSymmetryCommand(actionRibbonCommand);
        yield return actionRibbonCommand;

        actionRibbonCommand = new ActionRibbonCommand(RemoveJoinOfPointsCommand_Executed, RemoveJoinOfPointsCommand_CanExecute);
        ActionRibbonCommandHelper.InitAsRemoveJoinOfPointsDrawingToolCommand(actionRibbonCommand);
        yield return actionRibbonCommand;

        yield return null;

        actionRibbonCommand = new ActionRibbonCommand(SetAsYReference_Executed, _ => true);
        ActionRibbonCommandHelper.InitAsShapeMarkSetAsYReference(actionRibbonCommand);
        yield return actionRibbonCommand;

        actionRibbonCommand = new ActionRibbonCommand(SetMiddleAxisOfSymmetry_Executed, SetMiddleAxisOfSymmetry_CanExecute);
        ActionRibbonCommandHelper.InitAsShapeMarkSetMiddleOfSymmetry(actionRibbonCommand);
        yield return actionRibbonCommand;

        // The arrange commands belong to the view view model and are shared with other objects,
        // not created per mark.
        yield return TelrozoSingleShapeViewModel.TelrozoViewViewModelBase.ArrangeObjectBringForwardCommand;
        yield return TelrozoSingleShapeViewModel.TelrozoViewViewModelBase.ArrangeObjectBringToFrontCommand;
        yield return TelrozoSingleShapeViewModel.TelrozoViewViewModelBase.ArrangeObjectSendBackwardCommand;
        yield return TelrozoSingleShapeViewModel.TelrozoViewViewModelBase.ArrangeObjectSendToBackCommand;

        yield return null;

        actionRibbonCommand = new ActionRibbonCommand(DeleteCommand_Executed, _ => true);
        ActionRibbonCommandHelper.InitAsEraserCommand(actionRibbonCommand);
        yield return actionRibbonCommand;

        yield return null;

        actionRibbonCommand = new ActionRibbonCommand(CopyPropertiesDrawingToolCommand_Executed, _ => true);
        ActionRibbonCommandHelper.InitAsCopyPropertiesCommand(actionRibbonCommand);
        yield return actionRibbonCommand;

        // Returns the same lazily created instance on every enumeration until Cleanup clears it.
        actionRibbonCommand = ShowShapeMarkPropertiesCommand;
        yield return actionRibbonCommand;
      }
    }

    /// <summary>
    /// With zero or one selected point, only this mark's own position dependency counts. With a
    /// larger selection, one dependent point is enough. For example, three selected points where
    /// one has a position dependency give true.
    /// </summary>
    private bool RemoveJoinOfPointsCommand_CanExecute(object obj)
    {
      if (isCleaned)return false;

      var gradingPoints = ViewModelCommandHelper.GetSelectedGradingPointsOfSingleShape(TelrozoSingleShapeViewModel).ToList();

      // The list is already built, so Count() only reads its size here.
      if (gradingPoints.Count() <= 1)
      {
        return TableItemGradingPointViewModel.HasPositionDependency;
      }

      return gradingPoints.Any(c => c.HasPositionDependency);
    }

    private void RemoveJoinOfPointsCommand_Executed()
    {
      ViewModelCommandHelper.RemoveJoinOfSelectedGradingPointsInSingleShape(TelrozoSingleShapeViewModel);
    }

    /// <summary>
    /// Without a checkable parameter, the command is simply enabled. With one, the check state is
    /// set to reflect the tool window and the parameter is marked handled.
    /// </summary>
    private bool OnShowShapeMarkPropertiesCommandCanExecute(object obj)
    {
      ICheckableCommandParameter toggleCommandParameter = obj as ICheckableCommandParameter;

      if (toggleCommandParameter == null)
      {
        return true;
      }

      // The state is reset to unchecked first, so when no properties tool window exists the
      // command shows as unchecked.
      toggleCommandParameter.IsChecked = false;

      if (ToolWindowManagerService.ExistToolWindowShapeMarkProperties())
      {
        IToolWindowShapeMarkProperties toolWindow = ToolWindowManagerService.GetToolWindowShapeMarkProperties();
        // The command shows as checked only when the window can be obtained and is open.
        toggleCommandParameter.IsChecked = toolWindow != null && toolWindow.IsOpen;
      }

      toggleCommandParameter.Handled = true;
      return true;
    }

    private void OnShowShapeMarkPropertiesCommandExecute()
    {
      // The null-conditional call makes this do nothing when no properties tool window is
      // returned.
      ToolWindowManagerService.GetToolWindowShapeMarkProperties()?.Toggle();
    }

    /// <summary>
    /// The check state mirrors whether the mark lies on the symmetry axis. The command stays
    /// enabled for a mark already on the axis, so it can be taken off, and otherwise only if the
    /// mark can be mirrored.
    /// </summary>
    private bool SetMiddleAxisOfSymmetry_CanExecute(object obj)
    {
      if (isCleaned) return false;

      ICheckableCommandParameter toggleCommandParameter = obj as ICheckableCommandParameter;

      if (toggleCommandParameter != null)
      {
        toggleCommandParameter.IsChecked = TableItemGradingPointViewModel.IsOnSymmetryAxis;
        toggleCommandParameter.Handled = true;
      }

      return TableItemGradingPointViewModel.IsOnSymmetryAxis ||
             Shaping.GradingPointBusiness.CanBeMirrored(TableItemGradingPointViewModel);
    }

    private void CopyPropertiesDrawingToolCommand_Executed()
    {
      ViewModelCommandHelper.SetCopyPropertiesCommandHandler(
                                          TelrozoSingleShapeViewModel.TelrozoViewViewModelBase.DrawingToolsController, this);
    }

    private void DeleteCommand_Executed()
    {
      ViewModelCommandHelper.DeleteSelectedSingleShapePartsCommandHandler(
                                TelrozoSingleShapeViewModel.TelrozoViewViewModelBase.DrawingToolsController
                              , TelrozoSingleShapeViewModel);
    }

    /// <summary>
    /// When points are selected, any selected point with a mirroring or axis dependency enables
    /// removal. With an empty selection, this mark's own dependencies decide.
    /// </summary>
    private bool RemoveSymmetryCommand_CanExecute(object obj)
    {
      if (isCleaned) return false;

      var gradingPoints = ViewModelCommandHelper.GetSelectedGradingPointsOfSingleShape(TelrozoSingleShapeViewModel).ToList();

      if (gradingPoints.Any())
      {
        return gradingPoints.Any(gradingPoint => gradingPoint.HasMirroringDependency ||
                                                 gradingPoint.HasAxisDependency);
      }

      return HasMirroringDependency || HasAxisDependency;
    }

    private void RemoveSymmetryCommand_Executed()
    {
      ViewModelCommandHelper.RemoveSymmetryOfSelectedGradingPointsInSingleShape(TelrozoSingleShapeViewModel);
    }

    private bool MakeSymmetricalCommand_CanExecute(object obj)
    {
      if (isCleaned) return false;

      // Availability comes entirely from the mirroring business rule for this mark's grading
      // point.
      return Shaping.GradingPointBusiness.CanBeMirrored(TableItemGradingPointViewModel);
    }

    private void MakeSymmetricalCommand_Executed()
    {
      ViewModelCommandHelper.MakeSymmetricalCommandHandler(
                                            TelrozoSingleShapeViewModel.TelrozoViewViewModelBase.DrawingToolsController
                                          , TableItemGradingPointViewModel);
    }

    private bool MakeTwoPointsSymmetricalCommand_CanExecute(object obj)
    {
      // Disabled while the grading point is mirrored on the vertical origin axis.
      return !TableItemGradingPointViewModel.IsMirroredOnVerticalOriginAxis;
    }

    private void MakeTwoPointsSymmetricalCommand_Executed()
    {
      ViewModelCommandHelper.MakeTwoPointSymmetricalCommandHandler(
                                        TelrozoSingleShapeViewModel.TelrozoViewViewModelBase.DrawingToolsController, this);
    }

    private void NewHorizontalControlDimension_Executed()
    {
      // Each of the four dimension handlers passes its own tool kind to SetDrawingToolKind, which
      // starts that tool from this mark.
      SetDrawingToolKind(TelrozoDrawingToolKind.NewControlDimensionHorizontal);
    }

    private void NewHorizontalDimension_Executed()
    {
      SetDrawingToolKind(TelrozoDrawingToolKind.NewGradingDimensionHorizontal);
    }

    private void NewVerticalControlDimension_Executed()
    {
      SetDrawingToolKind(TelrozoDrawingToolKind.NewControlDimensionVertical);
    }

    private void NewVerticalDimension_Executed()
    {
      SetDrawingToolKind(TelrozoDrawingToolKind.NewGradingDimensionVertical);
    }

    private void SetAsYReference_Executed()
    {
      GradingPointHelper.SetVerticalReferencePosition(TableItemGradingPointViewModel);
    }

    /// <summary>
    /// The active kind is recorded before the tool is installed. Only tools that derive from
    /// NewDimensionDrawingToolBase are started. For any other result, the kind stays set and
    /// nothing is started.
    /// </summary>
    private void SetDrawingToolKind(TelrozoDrawingToolKind newDrawingToolKind)
    {
      DrawingToolsController drawingToolController = TelrozoSingleShapeViewModel.TelrozoViewViewModelBase.DrawingToolsController;
      drawingToolController.CurrentActiveDrawingToolKind = newDrawingToolKind;
      NewDimensionDrawingToolBase drawingTool =
          drawingToolController.SetDrawingTool(newDrawingToolKind) as NewDimensionDrawingToolBase;

      if (drawingTool == null)
      {
        return;
      }

      // Single-action mode is set before the tool starts. The action then begins on the
      // single-shape visual host, with this mark passed as its starting object.
      drawingTool.IsMultiAction = false;
      drawingTool.StartAction(drawingToolController.MouseButtonActionTelrozoSingleShapeVisualHost, this);
    }

    private void SetMiddleAxisOfSymmetry_Executed()
    {
      // Runs inside a transaction. The negated IsOnSymmetryAxis argument makes the command toggle:
      // a mark on the axis is taken off, and any other mark is put on it.
      using (new TransactionUnit(TransactionId.SetShapeMarkOnMiddleAxis, true))
        Shaping.GradingPointBusiness.SetShapeMarkOnMiddleAxis(TableItemGradingPointViewModel, !TableItemGradingPointViewModel.IsOnSymmetryAxis);
    }

    private void SetToOuterLine_Executed()
    {
      LanvemexMessageBox.Show(string.Format("SetMarkPointToOuterLine noch nicht implementiert. ShapeMark: {0}", TableItemGradingPointViewModel.Key.Key));
    }

    #endregion

  }
}

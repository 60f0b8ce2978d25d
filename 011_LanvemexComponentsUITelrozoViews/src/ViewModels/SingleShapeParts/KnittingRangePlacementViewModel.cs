using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Media;
using Lanvemex.Components.Data.PatternData.Tables;
using Lanvemex.Components.UI.TelrozoViews.Common.Helpers;
using Lanvemex.Components.UI.TelrozoViews.Common.Interfaces;
using Lanvemex.Components.UI.TelrozoViews.Common.PopupWindows.KnittingRangePlacementEditor;
using Lanvemex.Components.ViewModelFactory;

namespace Lanvemex.Components.UI.TelrozoViews.Common.ViewModels.SingleShapeParts;

/// <summary>
/// ViewModel represents the KnittingRangePlacement like border and knitting range text.
/// </summary>
public class KnittingRangePlacementViewModel : SingleShapePartViewModel
{
  /// <summary>
  /// <c>Brush</c> colors the contur.
  /// </summary>
  /// <value>
  /// <c>Brush</c> colors the contur.
  /// </value>
  internal Brush ContourDefaultColorBrush { get; private set; }

  /// <summary>
  /// <c>Brush</c> colors the contur.
  /// </summary>
  /// <value>
  /// <c>Brush</c> colors the contur.
  /// </value>
  internal Brush ContourYarnColorBrush { get; set; }

  /// <summary>
  /// Gets the heigth of this KnittingRange.
  /// </summary>
  /// <value>
  /// The heigth of this KnittingRange.
  /// </value>
  internal double Height
  {
    get
    {
      // A missing stepping list gives a small nonzero height of 0.1 rather than zero, and an empty
      // list sums to 0. For example, steppings 1.5, 2.0 and 0.5 give a height of 4.0 cm.
      return KnittingRangePlacementDataViewModel.KnittingRangePlacementRasterDataViewModel.YSteppingsInCm == null
        ? 0.1
        : KnittingRangePlacementDataViewModel.KnittingRangePlacementRasterDataViewModel.YSteppingsInCm.Sum();
    }
  }

  /// <summary>
  /// Gets a value indicating whether is this knittingRange below (<c>true</c>) or above (<c>false</c>) the shape.
  /// </summary>
  /// <value>
  ///   <c>true</c> if is below; otherwise, <c>false</c>.
  /// </value>
  internal bool IsBelow
  {
    // This returns the data's IsInside flag directly, so "inside" is read as "below the shape".
    get { return KnittingRangePlacementDataViewModel.IsInside; }
  }

  /// <summary>
  /// Gets the y position in centimeter meter.
  /// </summary>
  /// <value>
  /// The y position in centimeter.
  /// </value>
  public double YPosition
  {
    get { return KnittingRangePlacementDataViewModel.KnittingRangePlacementRasterDataViewModel.YPositionInCm; }
  }

  /// <summary>
  /// This is set once in the constructor and is not changed afterwards from this class.
  /// </summary>
  internal ITelrozoGradingPoint AssignedGradingPoint { get; private set; }

  /// <summary>
  /// Initializes a new instance of the <see cref="KnittingRangePlacementViewModel" /> class.
  /// </summary>
  /// <param name="telrozoSingleShapeViewModel">The telrozo single shape view model.</param>
  /// <param name="knittingRangePlacementDataViewModel">The knitting range placement data view model.</param>
  /// <param name="assignedGradingPoint">The assigned grading point.</param>
  public KnittingRangePlacementViewModel(TelrozoSingleShapeViewModel telrozoSingleShapeViewModel,
    IKnittingRangePlacementDataViewModel knittingRangePlacementDataViewModel, ITelrozoGradingPoint assignedGradingPoint)
    : base(telrozoSingleShapeViewModel)
  {
    // The data view model must be assigned before AttachEvents and Init run, because both read it,
    // and Init passes this instance to the brush helper.
    KnittingRangePlacementDataViewModel = knittingRangePlacementDataViewModel;
    AssignedGradingPoint = assignedGradingPoint;
    // Handlers are attached before Init, so a change raised while the brushes are built still
    // marks the shape for a knitting range placement refresh.
    AttachEvents();
    // All four brushes are computed once here and are not recomputed when yarn data changes. Any
    // refresh has to come from outside this instance.
    Init(telrozoSingleShapeViewModel, knittingRangePlacementDataViewModel);
  }

  /// <summary>
  /// Gets the KnittingRangePlacementData view model.
  /// </summary>
  internal IKnittingRangePlacementDataViewModel KnittingRangePlacementDataViewModel { get; }

  /// <summary>
  /// Brush color of the rectangle above knitting range with yarn. 
  /// </summary>
  internal Brush ControlBarYarnColorBrush { get; set; }

  /// <summary>
  /// Brush color of the rectangle above knitting range whithout yarn. 
  /// </summary>
  internal Brush ControlBarDefaultColorBrush { get; set; }

  /// <summary>
  /// This subscribes to the knitting range, to the placement data and to every sub-table item that
  /// exists at this moment. Sub-tables added later are not subscribed. Cleanup walks the same
  /// collection, so it should hold the same items then.
  /// </summary>
  private void AttachEvents()
  {
    KnittingRangePlacementDataViewModel.KnittingRangeViewModel.ItemChanged += KnittingRangeViewModelOnItemChanged;
    KnittingRangePlacementDataViewModel.ItemChanged += KnittingRangePlacementDataViewModelOnItemChanged;
    foreach (var subTable in KnittingRangePlacementDataViewModel.KnittingRangeViewModel.SubTableItemKnittingRangeCollection)
    {
      subTable.ItemChanged += KnittingRangeViewModelOnItemChanged;
    }
  }

  private void KnittingRangePlacementDataViewModelOnItemChanged(object sender,
    EventArgs<KnittingRangePlacementDataProperties> eventArgs)
  {
    // Listed properties only add a flag to UpdateKindAfterTransaction, so the refresh is deferred
    // until the transaction ends. Other properties are ignored.
    switch (eventArgs.Argument)
    {
      case KnittingRangePlacementDataProperties.Id:
      case KnittingRangePlacementDataProperties.KnittingRangeTableItemKey:
      case KnittingRangePlacementDataProperties.KnittingRangePlacementRasterDataId:
      case KnittingRangePlacementDataProperties.YarnId:
      case KnittingRangePlacementDataProperties.IsInside:
      case KnittingRangePlacementDataProperties.YarnManufacturer:
      case KnittingRangePlacementDataProperties.YarnReference:
      case KnittingRangePlacementDataProperties.YarnColor:
      case KnittingRangePlacementDataProperties.YarnComposition:
      case KnittingRangePlacementDataProperties.YarnNumber:
        // The flag is combined with |= so that update kinds set by other parts are kept.
        TelrozoSingleShapeViewModel.UpdateKindAfterTransaction |= UpdateKindAfterTransaction.KnittingRangePlacement;
        break;
    }
  }

  private void KnittingRangeViewModelOnItemChanged(object sender, EventArgs<TableItemRefKnittingRangeProperties> eventArgs)
  {
    // The range and its sub-tables share this handler. Any of the listed properties on either one
    // triggers the same deferred placement refresh.
    switch (eventArgs.Argument)
    {
      case TableItemRefKnittingRangeProperties.KnittingText:
      case TableItemRefKnittingRangeProperties.YarnMgr:
      case TableItemRefKnittingRangeProperties.YarnAllocations:
      case TableItemRefKnittingRangeProperties.YarnComments:
      case TableItemRefKnittingRangeProperties.ItemName:
      case TableItemRefKnittingRangeProperties.KnittingRangeId:
        TelrozoSingleShapeViewModel.UpdateKindAfterTransaction |= UpdateKindAfterTransaction.KnittingRangePlacement;
        break;
    }
  }

  /// <summary>
  /// Removes event listeners
  /// </summary>
  public override void Cleanup()
  {
    // This must mirror AttachEvents exactly. A handler left attached keeps this view model
    // reachable from the data view models.
    KnittingRangePlacementDataViewModel.KnittingRangeViewModel.ItemChanged -= KnittingRangeViewModelOnItemChanged;
    KnittingRangePlacementDataViewModel.ItemChanged -= KnittingRangePlacementDataViewModelOnItemChanged;
    foreach (var subTable in KnittingRangePlacementDataViewModel.KnittingRangeViewModel.SubTableItemKnittingRangeCollection)
    {
      subTable.ItemChanged -= KnittingRangeViewModelOnItemChanged;
    }
    base.Cleanup();
  }

  #region Commands

  /// <summary>
  /// Creates the actions.
  /// </summary>
  protected override IEnumerable<ActionRibbonCommand> CreateActions()
  {
    // Edit is always executable. It opens the placement editor for this instance.
    var editCommand = new ActionRibbonCommand(EditCommand_Executed, _ => true);
    ActionRibbonCommandHelper.InitAsEditCommand(editCommand);
    yield return editCommand;
    // The arrange commands are shared instances owned by the view, not created per part.
    yield return TelrozoSingleShapeViewModel.TelrozoViewViewModelBase.ArrangeObjectBringForwardCommand;
    yield return TelrozoSingleShapeViewModel.TelrozoViewViewModelBase.ArrangeObjectBringToFrontCommand;
    yield return TelrozoSingleShapeViewModel.TelrozoViewViewModelBase.ArrangeObjectSendBackwardCommand;
    yield return TelrozoSingleShapeViewModel.TelrozoViewViewModelBase.ArrangeObjectSendToBackCommand;
    var deleteCommand = new ActionRibbonCommand(DeleteCommand_Executed, _ => true);
    ActionRibbonCommandHelper.InitAsEraserCommand(deleteCommand);
    yield return deleteCommand;
  }

  private void EditCommand_Executed()
  {
    KnittingRangePlacementEditorController.Show(this);
  }

  private void DeleteCommand_Executed()
  {
    // This deletes whatever single shape parts are currently selected, not only this placement.
    ViewModelCommandHelper.DeleteSelectedSingleShapePartsCommandHandler(
      this.TelrozoSingleShapeViewModel.TelrozoViewViewModelBase.DrawingToolsController, TelrozoSingleShapeViewModel);
  }

  #endregion Commands

  private void Init(TelrozoSingleShapeViewModel telrozoSingleShapeViewModel,
    IKnittingRangePlacementDataViewModel knittingRangePlacementDataViewModel)
  {
    // let the <c>BrushCreationHelper</c> calculate the colors for this knitting range placement
    this.ContourDefaultColorBrush =
      BrushCreationHelper.CreateKnittingRangeYarnOrItemFillBrush(telrozoSingleShapeViewModel, this, false, false);
    // let the <c>BrushCreationHelper</c> calculate the colors for this knitting range placement
    this.ControlBarDefaultColorBrush =
      BrushCreationHelper.CreateKnittingRangeYarnOrItemFillBrush(telrozoSingleShapeViewModel, this, false, true);

    // let the <c>BrushCreationHelper</c> calculate the colors for this knitting range placement
    this.ContourYarnColorBrush =
      BrushCreationHelper.CreateKnittingRangeYarnOrItemFillBrush(telrozoSingleShapeViewModel, this, true, false);
    // let the <c>BrushCreationHelper</c> calculate the colors for this knitting range placement
    this.ControlBarYarnColorBrush =
      BrushCreationHelper.CreateKnittingRangeYarnOrItemFillBrush(telrozoSingleShapeViewModel, this, true, true);
  }
}

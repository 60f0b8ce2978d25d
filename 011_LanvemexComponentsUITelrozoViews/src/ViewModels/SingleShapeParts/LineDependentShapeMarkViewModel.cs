using System;
using System.Collections.Generic;
using Lanvemex.Components.Business;
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData.Tables;
using Lanvemex.Components.Infrastructure.System;
using Lanvemex.Components.UI.TelrozoViews.Common.Helpers;
using Lanvemex.Components.UI.MainWindow.Views;
using Lanvemex.Components.UI.Services;
using Lanvemex.Components.ViewModelFactory;
using Lanvemex.Extensions;

namespace Lanvemex.Components.UI.TelrozoViews.Common.ViewModels.SingleShapeParts;

using System.Windows;


/// <summary>
/// <c>LineDependentShapeMarkViewModel</c> is the view model managing a line dependent shape mark.
/// </summary>
public sealed class LineDependentShapeMarkViewModel : PointViewModelBase
{
  #region Fields

  private ActionRibbonCommand showShapeMarkPropertiesCommand;

  #endregion Fields

  /// <summary>
  /// Initializes a new instance of the <see cref="LineDependentShapeMarkViewModel" /> class.
  /// </summary>
  /// <param name="telrozoSingleShapeViewModel">The telrozo single shape view model.</param>
  /// <param name="tableItemShapeMarkViewModel">The table item shape mark view model.</param>
  public LineDependentShapeMarkViewModel(TelrozoSingleShapeViewModel telrozoSingleShapeViewModel,
    ITableItemShapeMarkViewModel tableItemShapeMarkViewModel)
    : base(telrozoSingleShapeViewModel, tableItemShapeMarkViewModel.AbsolutePositionInCm)
  {
    TableItemShapeMarkViewModel = tableItemShapeMarkViewModel;
    TableItemShapeLineViewModel = tableItemShapeMarkViewModel.TableItemShapeLineViewModel;
    AttachEvents();
    if (telrozoSingleShapeViewModel.TelrozoViewViewModelBase.IsViewInStitchUnit)
    {
      // In stitch view, the position set by the base constructor is replaced with the stitch
      // position. PositionInCm then holds stitch units despite its name.
      PositionInCm = TableItemShapeMarkViewModel.DataItem.AbsolutePositionInStitches.ToPoint();
    }
  }

  #region Properties

  /// <summary>
  /// Gets the table item ref shape line view model.
  /// </summary>
  /// <value>
  /// The table item ref shape line view model.
  /// </value>
  public ITableItemShapeLineViewModel TableItemShapeLineViewModel { get; }

  /// <summary>
  /// Gets or sets the table item ref shape mark view model.
  /// </summary>
  /// <value>
  /// The table item ref shape mark view model.
  /// </value>
  public ITableItemShapeMarkViewModel TableItemShapeMarkViewModel { get; set; }

  /// <summary>
  ///   Gets the ShapeMark properties command.
  /// </summary>
  /// <value>
  ///   The ShapeMark properties show command.
  /// </value>
  internal ActionRibbonCommand ShowShapeMarkPropertiesCommand
  {
    get
    {
      // The command is created lazily once and then reused, so every CreateActions call returns
      // the same instance.
      if (showShapeMarkPropertiesCommand == null)
      {
        showShapeMarkPropertiesCommand = new ActionRibbonCommand(
          OnShowShapeMarkPropertiesCommandExecute, OnShowShapeMarkPropertiesCommandCanExecute);
        LanvemexCommands.InitActionRibbonCommandFromLanvemexCommand(LanvemexCommands.ShowShapeMarkProperties,
          showShapeMarkPropertiesCommand);
        // This label key is set after the shared command initialisation, so it overrides any label
        // that the initialisation set.
        showShapeMarkPropertiesCommand.LabelTranslationKey = "SingleShapeBox_Properties";
      }
      return showShapeMarkPropertiesCommand;
    }
  }

  private IToolWindowManagerService ToolWindowManagerService
  {
    // The service is resolved again on every access, so nothing is cached past its lifetime.
    get { return DependencyInjectionFactory.GetInstance<IApplicationService>().ToolWindowManagerService; }
  }

  #endregion Properties

  private void AttachEvents()
  {
    // Only the mark itself is observed. Changes on TableItemShapeLineViewModel do not trigger a
    // refresh here.
    TableItemShapeMarkViewModel.ItemChanged += TableItemShapeMarkViewModelOnItemChanged;
  }

  /// <summary>
  /// Removes this event listeners.
  /// </summary>
  public override void Cleanup()
  {
    TableItemShapeMarkViewModel.ItemChanged -= TableItemShapeMarkViewModelOnItemChanged;
    base.Cleanup();
  }

  #region Event-Handling

  private void TableItemShapeMarkViewModelOnItemChanged(object sender, EventArgs<TableItemRefShapeMarkProperties> eventArgs)
  {
    // Events from senders that are not a shape mark view model are ignored.
    if (!(sender is ITableItemShapeMarkViewModel))
    {
      return;
    }

    switch (eventArgs.Argument)
    {
      // Only a change of shape mark definition schedules a shape mark refresh. Position changes do
      // not.
      case TableItemRefShapeMarkProperties.ShapeMarkDefinitionId:
        TelrozoSingleShapeViewModel.UpdateKindAfterTransaction |= UpdateKindAfterTransaction.ShapeMarks;
        break;
    }
  }

  #endregion Event-Handling

  #region Commands            

  /// <summary>
  /// Creates the actions.
  /// </summary>
  protected override IEnumerable<ActionRibbonCommand> CreateActions()
  {
    var deleteCommand = new ActionRibbonCommand(DeleteCommand_Executed, _ => true);
    ActionRibbonCommandHelper.InitAsEraserCommand(deleteCommand);
    yield return deleteCommand;
    yield return ShowShapeMarkPropertiesCommand;
  }

  private void DeleteCommand_Executed()
  {
    // The delete and the clearing of the selection run inside one transaction, so they are handled
    // as a single step.
    TransactionManagerHelper.UseTransaction(TransactionId.DeleteLineDependentShapeMarks, () =>
    {
      var shapMarkBusiness = DependencyInjectionFactory.GetInstance<IShaping>().ShapeMarkBusiness;
      var globalStatus = DependencyInjectionFactory.GetInstance<IGlobalStatus>();

      shapMarkBusiness.DeleteLineDependentShapeMarks(new[] { TableItemShapeMarkViewModel });
      // The selection is cleared because the selected mark no longer exists after the delete.
      globalStatus.TelrozoSelectionService.PublishClearSelection();
    }
    );
  }

  /// <summary>
  /// Determines whether this instance [can execute ShowShapeMarkPropertiesCommand] the specified object.
  /// </summary>
  /// <param name="obj">The object.</param>
  /// <returns><c>true</c> if this instance [can execute]; otherwise, <c>false</c>.</returns>
  private bool OnShowShapeMarkPropertiesCommandCanExecute(object obj)
  {
    var commandParameter = obj as ActiproSoftware.Windows.Controls.Ribbon.Input.ICheckableCommandParameter;
    // Without a checkable ribbon parameter, the command is simply enabled.
    if (commandParameter == null)
    {
      return true;
    }
    // The check state mirrors whether the properties tool window is open. It defaults to unchecked
    // when the window does not exist.
    commandParameter.IsChecked = false;
    if (ToolWindowManagerService.ExistToolWindowShapeMarkProperties())
    {
      var toolWindowShapeMarkProperties = ToolWindowManagerService.GetToolWindowShapeMarkProperties();
      commandParameter.IsChecked = (toolWindowShapeMarkProperties != null) && toolWindowShapeMarkProperties.IsOpen;
    }
    // Marking the parameter handled keeps this check state from being overwritten further along.
    commandParameter.Handled = true;
    return true;
  }

  /// <summary>
  /// Executes ShowShapeMarkPropertiesCommand.
  /// </summary>
  private void OnShowShapeMarkPropertiesCommandExecute()
  {
    // If the tool window is missing, nothing happens. Otherwise its open state is toggled.
    ToolWindowManagerService.GetToolWindowShapeMarkProperties()?.Toggle();
  }
  #endregion Commands
}

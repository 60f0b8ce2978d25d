/*
 * Implements a two-click tool that copies grading-point properties from one shape part to another.
 * The first left click on a hovered part stores it as the source, remembers the host and asks
 * DrawingTargetsHelper to mark step-two targets. The second click copies the source's
 * TableItemGradingPointViewModel onto the clicked part's inside a transaction. Afterwards the tool
 * re-marks targets for the same source when IsMultiAction is set, or switches the controller to
 * NullAction. sourceViewModel and the inherited IsActive flag carry the state between clicks, and
 * Reset clears both.
 */
namespace Lanvemex.Components.UI.TelrozoViews.Common.DrawingTools
{
	using Business;
	using Common.DrawingVisualHosts;
	using Common.DrawingVisuals;
	using Common.Helpers;
	using Common.Interfaces;
	using Common.Resources;
	using Common.ViewModels;
	using Common.ViewModels.SingleShapeParts;
	using Data;
	using ITelrozoViews.DrawingTools;
	using System.Windows.Input;
	using ViewModelFactory;

	internal class CopyPropertiesDrawingTool : DrawingToolBase
	{
		/// <summary>
		/// Part picked by the first click, or null while no copy is pending; its type decides which
		/// kind of part the second click may copy onto.
		/// </summary>
		private SingleShapePartViewModel sourceViewModel;

		public CopyPropertiesDrawingTool(TelrozoViewViewModelBase telrozoViewViewModelBase)
			: base(telrozoViewViewModelBase, MouseCursorResource.CopyLineProperties)
		{
		}

		internal override void OnMouseLeftButtonDown(TelrozoSingleShapeVisualHost telrozoSingleShapeVisualHost, MouseButtonEventArgs mouseButtonEventArgs)
		{
			// The base hover test sets DrawingVisualUnderMouse, and for this tool only to visuals
			// flagged IsTarget, so clicks on unmarked parts stop here.
			if (telrozoSingleShapeVisualHost.DrawingVisualUnderMouse == null)
			{
				return;
			}

			var clickedViewModel = (telrozoSingleShapeVisualHost.DrawingVisualUnderMouse as DrawingVisualViewModeled)?.SingleShapePartViewModel;
			if (clickedViewModel == null)
			{
				return;
			}

			// While active, every further valid click is treated as the target click.
			if (!IsActive)
			{
				StartAction(clickedViewModel);
				return;
			}
			EndAction(clickedViewModel);
		}

		internal override void RefreshDrawingTargets()
		{
			// With no source, step-one targets are marked and RepeatAction then does nothing,
			// because null matches neither type test.
			if (sourceViewModel == null)
			{
				DrawingTargetsHelper.IdentifyTargetsForCopyPropertiesStep1(TelrozoViewViewModelBase);
			}
			RepeatAction(sourceViewModel);
		}

		internal void RepeatAction(SingleShapePartViewModel clickedViewModel)
		{
			// Keeps the current source after a copy and marks targets again through the helper's
			// Repeat variants; a part of neither type marks nothing.
			if (clickedViewModel is MainShapeLineViewModel sourceViewModelLine)
			{
				DrawingTargetsHelper.IdentifyTargetsForCopyPropertiesOfMainLinesRepeatStep2(TelrozoViewViewModelBase, sourceViewModelLine);
			}
			if (clickedViewModel is FreeShapeMarkViewModel clickedViewModelMarkPoint)
			{
				DrawingTargetsHelper.IdentifyTargetsForCopyPropertiesOfMarkPointsRepeatStep2(TelrozoViewViewModelBase, clickedViewModelMarkPoint);
			}
		}

		internal override void Reset()
		{
			// Does not call the base Reset; it clears the source and active state itself and
			// returns to the step-one marking.
			sourceViewModel = null;
			IsActive = false;
			DrawingTargetsHelper.IdentifyTargetsForCopyPropertiesStep1(TelrozoViewViewModelBase);
			CurrentActionedTelrozoSingleShapeVisualHost = null;
		}

		internal void StartAction(SingleShapePartViewModel clickedViewModel)
		{
			if (clickedViewModel == null)
			{
				return;
			}
			IsActive = true;
			// Taken from the controller, not the clicked host; the base keyboard handler uses it
			// to ignore keys from other panels while active.
			CurrentActionedTelrozoSingleShapeVisualHost = TelrozoViewViewModelBase.DrawingToolsController.MouseButtonActionTelrozoSingleShapeVisualHost;
			sourceViewModel = clickedViewModel;
			IdentifyTargetsForStep2(sourceViewModel);
		}

		private void EndAction(SingleShapePartViewModel singleShapePartViewModel)
		{
			// Both stay null unless the kinds match: line to line, or grading point to grading
			// point. The line test runs first. A mismatched click returns below and leaves the
			// tool active with the same source.
			ITableItemGradingPointViewModel sourceTableItemGradingPointViewModel = null;
			ITableItemGradingPointViewModel targetTableItemGradingPointViewModel = null;

			if (sourceViewModel is MainShapeLineViewModel sourceViewModelLine)
			{
				if (singleShapePartViewModel is MainShapeLineViewModel clickedViewModelLine)
				{
					sourceTableItemGradingPointViewModel = sourceViewModelLine.TableItemGradingPointViewModel;
					targetTableItemGradingPointViewModel = clickedViewModelLine.TableItemGradingPointViewModel;
				}
			}
			else if (sourceViewModel is ITelrozoGradingPoint sourceViewModelMarkPoint)
			{
				if (singleShapePartViewModel is ITelrozoGradingPoint clickedViewModelMarkPoint)
				{
					sourceTableItemGradingPointViewModel = sourceViewModelMarkPoint.TableItemGradingPointViewModel;
					targetTableItemGradingPointViewModel = clickedViewModelMarkPoint.TableItemGradingPointViewModel;
				}
			}

			if (sourceTableItemGradingPointViewModel == null || targetTableItemGradingPointViewModel == null)
			{
				return;
			}

			// The using block disposes the unit even if the copy throws.
			using (new TransactionUnit(TransactionId.Table_ShapeLine_TelrozoCopyProperties, true))
			{
				TelrozoViewViewModelBase.Shaping.SingleShapeBusiness.CopyPointPropertiesTo(sourceTableItemGradingPointViewModel, targetTableItemGradingPointViewModel, singleShapePartViewModel.TelrozoSingleShapeViewModel.SingleShapeViewModel);
			}

			// In multi mode the source is kept so further parts can be clicked; otherwise the tool
			// is dropped.
			if (IsMultiAction)
			{
				RepeatAction(singleShapePartViewModel);
				return;
			}
			TelrozoViewViewModelBase.DrawingToolsController.CurrentActiveDrawingToolKind = TelrozoDrawingToolKind.NullAction;
		}

		private void EndActionShapeMarkPoint(FreeShapeMarkViewModel clickedViewModel)
		{
			if (clickedViewModel == null)
			{
				return;
			}
			if (sourceViewModel is not FreeShapeMarkViewModel sourceViewModelMarkPoint)
			{
				return;
			}
			var sourceTableItemGradingPointViewModel = sourceViewModelMarkPoint.TableItemGradingPointViewModel;
			var targetTableItemGradingPointViewModel = clickedViewModel.TableItemGradingPointViewModel;
			if (sourceTableItemGradingPointViewModel == null || targetTableItemGradingPointViewModel == null)
			{
				return;
			}

			using (new TransactionUnit(TransactionId.Table_ShapeLine_TelrozoCopyProperties, true))
			{
				TelrozoViewViewModelBase.Shaping.SingleShapeBusiness.CopyPointPropertiesTo(sourceTableItemGradingPointViewModel, targetTableItemGradingPointViewModel, clickedViewModel.TelrozoSingleShapeViewModel.SingleShapeViewModel);
			}

			if (IsMultiAction)
			{
				RepeatAction(clickedViewModel);
				return;
			}
			TelrozoViewViewModelBase.DrawingToolsController.CurrentActiveDrawingToolKind = TelrozoDrawingToolKind.NullAction;
		}

		private void IdentifyTargetsForStep2(SingleShapePartViewModel singleShapePartViewModel)
		{
			// A part of neither type gets no step-two marking, although StartAction has already
			// set IsActive.
			if (singleShapePartViewModel is MainShapeLineViewModel sourceViewModelLine)
			{
				DrawingTargetsHelper.IdentifyTargetsForCopyPropertiesOfMainLinesStep2(TelrozoViewViewModelBase, sourceViewModelLine);
			}
			if (singleShapePartViewModel is FreeShapeMarkViewModel sourceViewModelMarkPoint)
			{
				DrawingTargetsHelper.IdentifyTargetsForCopyPropertiesOfMarkPointsStep2(TelrozoViewViewModelBase, sourceViewModelMarkPoint);
			}
		}
	}
}

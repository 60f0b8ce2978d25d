/*
 * Exposes the ribbon commands of this view model and the handlers behind its shape-size, debug and
 * display-toggle buttons. Each command property builds its ActionRibbonCommand on first read,
 * wires it to an Executed and an optional CanExecute handler, and caches it in a field. Shape-size
 * handlers either open a modal dialog resolved from DependencyInjectionFactory (Init, then DoModal
 * on the main window, then Cleanup) or change data inside a TransactionUnit through
 * Shaping.ShapeSizeBusiness. The checkable CanExecute handlers push the current value of a flag
 * into the button's CheckableCommandParameter rather than deciding whether the command is enabled.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using ActiproSoftware.Windows.Controls.Ribbon.Input;
using Microsoft.Win32;
using Lanvemex.Components.Business;
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData.Pattern;
using Lanvemex.Components.Data.PatternData.State;
using Lanvemex.Components.Infrastructure;
using Lanvemex.Components.UI.Dialogs;
using Lanvemex.Components.UI.TelrozoViews.Common.Helpers;
using Lanvemex.Components.UI.TelrozoViews.Common.ViewModels.FabricPiece;
using Lanvemex.Components.UI.Views;
using Lanvemex.Components.ViewModelFactory;
using Lanvemex.ExtensionMethods;
using static Lanvemex.ImageLibrary;
using Point = System.Windows.Point;

namespace Lanvemex.Components.UI.TelrozoViews.Common.ViewModels
{
	public abstract partial class TelrozoViewViewModelBase
	{
		/// <summary>
		/// Lazy pattern shared by every command property below: the first get creates the command
		/// with its handlers and passes it to ActionRibbonCommandHelper once, and later gets return
		/// the cached field, so all bindings see one instance.
		/// </summary>
		public ActionRibbonCommand ArrangeObjectBringToFrontCommand
		{
			get
			{
				if (arrangeObjectBringToFrontCommand == null)
				{
					arrangeObjectBringToFrontCommand = new ActionRibbonCommand(ArrangeObjectBringToFrontCommand_Executed, ArrangeObjectBringToFrontCommand_CanExecute);
					// Runs only on the first get, directly after creation, so the helper's setup
					// is applied once per command instance.
					ActionRibbonCommandHelper.InitAsArrangeObjectBringToFrontCommand(arrangeObjectBringToFrontCommand);
				}
				return arrangeObjectBringToFrontCommand;
			}
		}

		public ActionRibbonCommand ArrangeObjectBringForwardCommand
		{
			get
			{
				if (arrangeObjectBringForwardCommand == null)
				{
					arrangeObjectBringForwardCommand = new ActionRibbonCommand(ArrangeObjectBringForwardCommand_Executed, ArrangeObjectBringForwardCommand_CanExecute);
					ActionRibbonCommandHelper.InitAsArrangeObjectBringForwardCommand(arrangeObjectBringForwardCommand);
				}
				return arrangeObjectBringForwardCommand;
			}
		}

		public ActionRibbonCommand ArrangeObjectSendBackwardCommand
		{
			get
			{
				if (arrangeObjectSendBackwardCommand == null)
				{
					arrangeObjectSendBackwardCommand = new ActionRibbonCommand(ArrangeObjectSendBackwardCommand_Executed, ArrangeObjectSendBackwardCommand_CanExecute);
					ActionRibbonCommandHelper.InitAsArrangeObjectSendBackwardCommand(arrangeObjectSendBackwardCommand);
				}
				return arrangeObjectSendBackwardCommand;
			}
		}

		public ActionRibbonCommand ArrangeObjectSendToBackCommand
		{
			get
			{
				if (arrangeObjectSendToBackCommand == null)
				{
					arrangeObjectSendToBackCommand = new ActionRibbonCommand(ArrangeObjectSendToBackCommand_Executed, ArrangeObjectSendToBackCommand_CanExecute);
					ActionRibbonCommandHelper.InitAsArrangeObjectSendToBackCommand(arrangeObjectSendToBackCommand);
				}
				return arrangeObjectSendToBackCommand;
			}
		}

		public ActionRibbonCommand DeleteFabricPieceCommand
		{
			get
			{
				if (deleteFabricPieceCommand == null)
				{
					// No can-execute handler is given here, unlike the arrange commands above, so
					// there is no view-model check for this command.
					deleteFabricPieceCommand = new ActionRibbonCommand(DeleteFabricPieceCommand_Executed);
					ActionRibbonCommandHelper.InitAsDeleteFabricPieceCommand(deleteFabricPieceCommand);
				}
				return deleteFabricPieceCommand;
			}
		}

		public ActionRibbonCommand DeleteReferenceImageCommand
		{
			get
			{
				if (deleteReferenceImageCommand == null)
				{
					deleteReferenceImageCommand = new ActionRibbonCommand(DeleteReferenceImageCommand_Executed);
					// Passes the property rather than the field; the field was assigned on the
					// line before, so the getter re-enters, finds it non-null and returns the same
					// instance.
					ActionRibbonCommandHelper.InitAsDeleteReferenceImageCommand(DeleteReferenceImageCommand);
				}
				return deleteReferenceImageCommand;
			}
		}

		public ActionRibbonCommand<ReferenceImageViewModel> CreateVectorizedFabricPieceCommand
		{
			get
			{
				if (createVectorizedFabricPieceCommand == null)
				{
					// Typed command: the ReferenceImageViewModel parameter is forwarded to both
					// the execute and can-execute handlers.
					createVectorizedFabricPieceCommand = new ActionRibbonCommand<ReferenceImageViewModel>(CreateVectorizedFabricPieceCommand_Executed,
						CreateVectorizedFabricPieceCommand_CanExecute);
					// The property re-enters its own getter here and gets back the instance just
					// stored in the field.
					ActionRibbonCommandHelper.InitAsCreateVectorizedFabricPieceCommand(CreateVectorizedFabricPieceCommand);
				}
				return createVectorizedFabricPieceCommand;
			}
		}

		public ActionRibbonCommand<ReferenceImageViewModel> CreateVectorizedMirroredFabricPieceCommand
		{
			get
			{
				if (createVectorizedMirroredFabricPieceCommand == null)
				{
					createVectorizedMirroredFabricPieceCommand = new ActionRibbonCommand<ReferenceImageViewModel>(CreateVectorizedMirroredFabricPieceCommand_Executed, CreateVectorizedMirroredFabricPieceCommand_CanExecute);
					// Same re-entry as above: the field is already set, so the helper receives the
					// new instance.
					ActionRibbonCommandHelper.InitAsCreateVectorizedMirroredFabricPieceCommand(CreateVectorizedMirroredFabricPieceCommand);
				}
				return createVectorizedMirroredFabricPieceCommand;
			}
		}

		public ActionRibbonCommand NewFabricPieceCommand
		{
			get
			{
				if (newFabricPieceCommand == null)
				{
					newFabricPieceCommand = new ActionRibbonCommand(NewFabricPieceCommand_Executed);
					ActionRibbonCommandHelper.InitAsNewFabricPieceCommand(newFabricPieceCommand);
				}
				return newFabricPieceCommand;
			}
		}

		public ActionRibbonCommand LoadReferenceImageActionRibbonCommand
		{
			get
			{
				if (loadReferenceImageCommand == null)
				{
					loadReferenceImageCommand = new ActionRibbonCommand(LoadReferenceImageCommand_Executed);
					ActionRibbonCommandHelper.InitAsLoadReferenceImageCommand(loadReferenceImageCommand);
				}
				return loadReferenceImageCommand;
			}
		}

		public ActionRibbonCommand ShowToolTipCommand
		{
			get
			{
				if (showToolTipCommand == null)
				{
					showToolTipCommand = new ActionRibbonCommand(ShowToolTipCommand_Executed, ShowToolTipCommand_CanExecute);
					ActionRibbonCommandHelper.InitAsShowTooltipCommand(showToolTipCommand);
				}
				return showToolTipCommand;
			}
		}

		public ActionRibbonCommand HideFabricPieceCommand
		{
			get
			{
				if (hideFabricPieceCommand == null)
				{
					hideFabricPieceCommand = new ActionRibbonCommand(HideFabricPieceCommand_Executed);
					ActionRibbonCommandHelper.InitAsHideFabricPieceCommand(hideFabricPieceCommand);
				}
				return hideFabricPieceCommand;
			}
		}

		public ActionRibbonCommand RefreshCommand
		{
			get
			{
				if (refreshCommand == null)
				{
					refreshCommand = new ActionRibbonCommand(RefreshCommand_Executed);
					ActionRibbonCommandHelper.InitAsRefreshCommand(refreshCommand);
				}
				return refreshCommand;
			}
		}

		public ActionRibbonCommand MultiRefreshCommand
		{
			get
			{
				if (multiRefreshCommand == null)
				{
					multiRefreshCommand = new ActionRibbonCommand(MultiRefreshCommand_Executed);
					ActionRibbonCommandHelper.InitAsMultiRefreshCommand(multiRefreshCommand);
				}
				return multiRefreshCommand;
			}
		}

		public ActionRibbonCommand InsertShapeSizesCommand
		{
			get
			{
				if (insertShapeSizesCommand == null)
				{
					insertShapeSizesCommand = new ActionRibbonCommand(InsertShapeSizesCommand_Executed);
					ActionRibbonCommandHelper.InitAsInsertShapeSizesCommand(insertShapeSizesCommand);
				}
				return insertShapeSizesCommand;
			}
		}

		public ActionRibbonCommand<IShapeSizeItemViewModel> InsertNewShapeSizeBeforeCommand
		{
			get
			{
				if (insertNewShapeSizeBeforeCommand == null)
				{
					// Both insert commands open the same dialog; only the before/after flag given
					// to Init in their handlers differs.
					insertNewShapeSizeBeforeCommand = new ActionRibbonCommand<IShapeSizeItemViewModel>(InsertNewShapeSizeBeforesCommand_Executed);
					ActionRibbonCommandHelper.InitAsInsertNewShapeSizeBeforesCommand(insertNewShapeSizeBeforeCommand);
				}
				return insertNewShapeSizeBeforeCommand;
			}
		}

		public ActionRibbonCommand<IShapeSizeItemViewModel> InsertNewShapeSizeAfterCommand
		{
			get
			{
				if (insertNewShapeSizeAfterCommand == null)
				{
					insertNewShapeSizeAfterCommand = new ActionRibbonCommand<IShapeSizeItemViewModel>(InsertNewShapeSizeAfterCommand_Executed);
					ActionRibbonCommandHelper.InitAsInsertNewShapeSizeAfterCommand(insertNewShapeSizeAfterCommand);
				}
				return insertNewShapeSizeAfterCommand;
			}
		}

		public ActionRibbonCommand<IShapeSizeItemViewModel> DeleteShapeSizeCommand
		{
			get
			{
				if (deleteShapeSizeCommand == null)
				{
					// Paired with DeleteShapeSizeCommand_CanExecute, which refuses to remove the
					// last remaining size.
					deleteShapeSizeCommand = new ActionRibbonCommand<IShapeSizeItemViewModel>(DeleteShapeSizeCommand_Executed, DeleteShapeSizeCommand_CanExecute);
					ActionRibbonCommandHelper.InitAsDeleteShapeSizeCommand(deleteShapeSizeCommand);
				}
				return deleteShapeSizeCommand;
			}
		}

		public ActionRibbonCommand DeleteShapeSizesCommand
		{
			get
			{
				if (deleteShapeSizesCommand == null)
				{
					deleteShapeSizesCommand = new ActionRibbonCommand(DeleteShapeSizesCommand_Executed, DeleteShapeSizesCommand_CanExecute);
					ActionRibbonCommandHelper.InitAsDeleteShapeSizesCommand(deleteShapeSizesCommand);
				}
				return deleteShapeSizesCommand;
			}
		}

		public ActionRibbonCommand<IShapeSizeItemViewModel> OpenRegradingShapeSizeDialogCommand
		{
			get
			{
				if (openRegradingShapeSizeDialogCommand == null)
				{
					openRegradingShapeSizeDialogCommand = new ActionRibbonCommand<IShapeSizeItemViewModel>(OpenRegradingShapeSizeDialogCommand_Executed);
					ActionRibbonCommandHelper.InitAsOpenRegradingShapeSizeDialogCommand(openRegradingShapeSizeDialogCommand);
				}
				return openRegradingShapeSizeDialogCommand;
			}
		}

		public ActionRibbonCommand<IShapeSizeItemViewModel> SetAsBaseShapeSizeCommand
		{
			get
			{
				if (setAsBaseShapeSizeCommand == null)
				{
					setAsBaseShapeSizeCommand = new ActionRibbonCommand<IShapeSizeItemViewModel>(SetAsBaseShapeSizeCommand_Executed, SetAsBaseShapeSizeCommand_CanExecute);
					ActionRibbonCommandHelper.InitAsSetAsBaseShapeSizeCommand(setAsBaseShapeSizeCommand);
				}
				return setAsBaseShapeSizeCommand;
			}
		}

		public ActionRibbonCommand<IShapeSizeItemViewModel> MoveShapeSizeUpCommand
		{
			get
			{
				if (moveShapeSizeUpCommand == null)
				{
					moveShapeSizeUpCommand = new ActionRibbonCommand<IShapeSizeItemViewModel>(MoveShapeSizeUpCommand_Executed, MoveShapeSizeUpCommand_CanExecute);
					// Up and down moves each pair a can-execute check on Index with an execute
					// handler that finds the neighbouring item by Index.
					ActionRibbonCommandHelper.InitAsSetAsMoveShapeSizeUpCommand(moveShapeSizeUpCommand);
				}
				return moveShapeSizeUpCommand;
			}
		}

		public ActionRibbonCommand<IShapeSizeItemViewModel> MoveShapeSizeDownCommand
		{
			get
			{
				if (moveShapeSizeDownCommand == null)
				{
					moveShapeSizeDownCommand = new ActionRibbonCommand<IShapeSizeItemViewModel>(MoveShapeSizeDownCommand_Executed, MoveShapeSizeDownCommand_CanExecute);
					ActionRibbonCommandHelper.InitAsSetAsMoveShapeSizeDownCommand(moveShapeSizeDownCommand);
				}
				return moveShapeSizeDownCommand;
			}
		}

		/// <summary>
		/// Not cached: every read builds new commands, one per region of the top-level pattern
		/// data.
		/// </summary>
		public IEnumerable<ActionRibbonCommand> ShapeGoesRegionCommands
		{
			get
			{
				// The cast yields null when the top-level presenter is not IPatternData, and the
				// null-conditional then makes the property return null rather than an empty
				// sequence.
				var design = DependencyInjectionFactory.GetInstance<IGlobalStatus>().TopLevelDataPresenter as IPatternData;
				// Select is lazy, so commands and their 16x16 colour thumbnails are created each
				// time the sequence is enumerated; each lambda captures its own region item and
				// passes it to ShapeGoesRegion_Executed.
				return design?.DesignStateData.Regions.Select(item => new ActionRibbonCommand(() => ShapeGoesRegion_Executed(item))
				{
					Label = item.Name,
					ImageSourceSmall = item.SourceState.CreateColorThumbnail(item, new Dimension<int>(16,16))
				});
			}
		}

		/// <summary>
		/// Resolves the shape line details controller from the container on each call and shows it.
		/// </summary>
		void ShowShapeLineDetailsViewCommand_Executed()
		{
			DependencyInjectionFactory.GetInstance<IShapeLineDetailsViewController>().Show();
		}

		/// <summary>
		/// Enabled only for a non-null item whose collection holds more than one size; with 3 sizes
		/// it returns true, and with 1 it returns false.
		/// </summary>
		bool DeleteShapeSizeCommand_CanExecute(IShapeSizeItemViewModel shapeSizeItemViewModel)
		{
			if (shapeSizeItemViewModel == null)
				return false;

			// can't remove all shape sizes
			if (shapeSizeItemViewModel.ShapeDataViewModel.Items.Count == 1)
				return false;

			return true;
		}

		/// <summary>
		/// False for a null item or for the item already flagged IsBase, so the command is
		/// available only for non-base sizes.
		/// </summary>
		bool SetAsBaseShapeSizeCommand_CanExecute(IShapeSizeItemViewModel shapeSizeItemViewModel)
		{
			if (shapeSizeItemViewModel == null)
				return false;

			// already base?
			if (shapeSizeItemViewModel.IsBase)
				return false;

			return true;
		}

		/// <summary>
		/// Checkable-toggle pattern: when the ribbon passes a CheckableCommandParameter, the
		/// handler copies IsDebugShowDebugOutput into IsChecked so the button shows the current
		/// state. It returns true in every case, so the button is never disabled by this check;
		/// other parameter types are left untouched.
		/// </summary>
		bool IsDebugShowDebugOutput_CanExecute(object obj)
		{
			var parameter = obj as CheckableCommandParameter;
			if (parameter != null)
			{
				parameter.IsChecked = IsDebugShowDebugOutput;
				parameter.Handled = true; // This prevents the command from being executed
			}

			return true;
		}

		/// <summary>
		/// Clears the view model's own output first, then that of each TelrozoFabricPieceViewModel
		/// in MixedItems; items of other types keep theirs.
		/// </summary>
		void ClearDebugOutputCommand_Executed()
		{
			DebugOutput = String.Empty;

			MixedItems.OfType<TelrozoFabricPieceViewModel>().ForEach(c => c.DebugOutput = String.Empty);
		}

		/// <summary>
		/// False for a null item or for Index 0, so the first size cannot move up.
		/// </summary>
		bool MoveShapeSizeUpCommand_CanExecute(IShapeSizeItemViewModel shapeSizeItemViewModel)
		{
			if (shapeSizeItemViewModel == null)
				return false;

			// already first one?
			if (shapeSizeItemViewModel.Index == 0)
				return false;

			return true;
		}

		/// <summary>
		/// Repeats the null check because the handler can be reached without going through
		/// can-execute.
		/// </summary>
		void MoveShapeSizeUpCommand_Executed(IShapeSizeItemViewModel shapeSizeItemViewModel)
		{
			if (shapeSizeItemViewModel == null)
				return;

			var lowerIndex = shapeSizeItemViewModel.Index;
			// The prefix decrement lowers lowerIndex itself, so both variables end up as Index -
			// 1; for Index 2 the neighbour searched for is the item with Index 1.
			var upperIndex = --lowerIndex;

			// Mirrors the can-execute check on Index 0: Index 0 gives -1 and the handler returns
			// without changes.
			if (upperIndex < 0)
				return;

			var upperIndexShapeSizeItemViewModel = shapeSizeItemViewModel.ShapeDataViewModel.Items.FirstOrDefault(c => c.Index.Equals(upperIndex));

			// The move runs inside a TransactionUnit so that it is recorded under the move-upwards
			// id.
			using (new TransactionUnit(TransactionId.SET_MOVE_SHAPE_SIZE_UPWARDS, true))
			{
				Shaping.ShapeSizeBusiness.MoveShapeSizeAfter(shapeSizeItemViewModel, upperIndexShapeSizeItemViewModel);
			}
		}

		/// <summary>
		/// False for a null item or for the last index (Count - 1); with 4 sizes, Index 3 cannot
		/// move down.
		/// </summary>
		bool MoveShapeSizeDownCommand_CanExecute(IShapeSizeItemViewModel shapeSizeItemViewModel)
		{
			if (shapeSizeItemViewModel == null)
				return false;

			// already last one
			if (shapeSizeItemViewModel.Index == shapeSizeItemViewModel.ShapeDataViewModel.Items.Count - 1)
				return false;

			return true;
		}

		void MoveShapeSizeDownCommand_Executed(IShapeSizeItemViewModel shapeSizeItemViewModel)
		{
			if (shapeSizeItemViewModel == null)
				return;

			var lowerIndex = shapeSizeItemViewModel.Index;
			// The prefix increment raises lowerIndex too; for Index 1 both become 2, so the item
			// with Index 2 is the neighbour.
			var upperIndex = ++lowerIndex;

			// Only values above Count return here; upperIndex equal to Count passes and is stopped
			// by the null lookup below, e.g. 3 items with Index 2 gives 3, which no item has.
			if (upperIndex > shapeSizeItemViewModel.ShapeDataViewModel.Items.Count)
				return;

			var upperIndexShapeSizeItemViewModel = shapeSizeItemViewModel.ShapeDataViewModel.Items.FirstOrDefault(c => c.Index.Equals(upperIndex));
			if (upperIndexShapeSizeItemViewModel == null)
				return;

			using (new TransactionUnit(TransactionId.SET_MOVE_SHAPE_SIZE_UPWARDS, true))
			{
				// Passes the selected item and its lower neighbour to MoveShapeSizeAfter inside
				// the transaction.
				Shaping.ShapeSizeBusiness.MoveShapeSizeAfter(shapeSizeItemViewModel, upperIndexShapeSizeItemViewModel);
			}
		}


		/// <summary>
		/// The parameter is ignored; it reads the shapeDataViewModel field and allows removal only
		/// while more than one size exists, e.g. 2 sizes gives true and 1 gives false.
		/// </summary>
		bool DeleteShapeSizesCommand_CanExecute(object obj)
		{
			return shapeDataViewModel.Items.Count > 1;
		}

		/// <summary>
		/// Dialog pattern used by the shape-size commands: resolve a fresh dialog, Init it with the
		/// data, DoModal blocks with the main window as owner, then Cleanup runs after the dialog
		/// closes.
		/// </summary>
		void DeleteShapeSizesCommand_Executed()
		{
			var dialog = DependencyInjectionFactory.GetInstance<IShapeSizesRemoveDialog>();
			dialog.Init(shapeDataViewModel);
			dialog.DoModal(Application.Current.MainWindow);
			dialog.Cleanup();
		}

		/// <summary>
		/// The removal and the call on the selection service share one TransactionUnit.
		/// </summary>
		void DeleteShapeSizeCommand_Executed(IShapeSizeItemViewModel shapeSizeItemViewModel)
		{
			if (shapeSizeItemViewModel == null)
				return;

			using (new TransactionUnit(TransactionId.SET_DELETE_SHAPE_SIZE, true))
			{
				Shaping.ShapeSizeBusiness.RemoveShapeSize(shapeSizeItemViewModel);
				// Asks the selection service to re-evaluate can-execute functions after the
				// removal has changed the item count that checks such as
				// DeleteShapeSizeCommand_CanExecute read.
				DependencyInjectionFactory.GetInstance<IGlobalStatus>().TelrozoSelectionService.UpdateCanExecuteFunctions();
			}
		}

		/// <summary>
		/// Opens the regrading dialog for the chosen size, initialised with the shape data and that
		/// item, following the same modal sequence.
		/// </summary>
		void OpenRegradingShapeSizeDialogCommand_Executed(IShapeSizeItemViewModel shapeSizeItemViewModel)
		{
			if (shapeSizeItemViewModel == null)
				return;

			var dialog = DependencyInjectionFactory.GetInstance<IRegradingSizeDialog>();
			dialog.Init(ShapeDataViewModel, shapeSizeItemViewModel);
			dialog.DoModal(Application.Current.MainWindow);
			dialog.Cleanup();
		}

		void InsertNewShapeSizeAfterCommand_Executed(IShapeSizeItemViewModel shapeSizeItemViewModel)
		{
			if (shapeSizeItemViewModel == null)
				return;
			
			var dialog = DependencyInjectionFactory.GetInstance<INewShapeSizeDialog>();
			// The third Init argument is false here and true in the before variant; that flag is
			// the only difference between the two insert handlers.
			dialog.Init(ShapeDataViewModel, shapeSizeItemViewModel, false);
			dialog.DoModal(Application.Current.MainWindow);
			dialog.Cleanup();
		}

		void InsertNewShapeSizeBeforesCommand_Executed(IShapeSizeItemViewModel shapeSizeItemViewModel)
		{
			if (shapeSizeItemViewModel == null)
				return;

			var dialog = DependencyInjectionFactory.GetInstance<INewShapeSizeDialog>();
			// True marks insertion before the given item.
			dialog.Init(ShapeDataViewModel, shapeSizeItemViewModel, true);
			dialog.DoModal(Application.Current.MainWindow);
			dialog.Cleanup();
		}

		/// <summary>
		/// Clears IsBase on every item of the chosen item's collection and then sets it on that
		/// item, both in one transaction, so the chosen item is the only base among them.
		/// </summary>
		void SetAsBaseShapeSizeCommand_Executed(IShapeSizeItemViewModel shapeSizeItemViewModel)
		{
			if (shapeSizeItemViewModel == null)
				return;

			using (new TransactionUnit(TransactionId.SHAPE_SIZE_SET_BASE, true))
			{
				shapeSizeItemViewModel.ShapeDataViewModel.Items.ForEach(c => c.IsBase = false);
				shapeSizeItemViewModel.IsBase = true;
			}
		}

		/// <summary>
		/// Opens the dialog for adding several sizes at once; no parameter is needed because it
		/// works on the whole ShapeDataViewModel.
		/// </summary>
		void InsertShapeSizesCommand_Executed()
		{
			var dialog = DependencyInjectionFactory.GetInstance<INewShapeSizesDialog>();
			dialog.Init(ShapeDataViewModel);
			dialog.DoModal(Application.Current.MainWindow);
			dialog.Cleanup();
		}

		/// <summary>
		/// Same checkable-toggle pattern, reflecting IsViewInStitchUnit into the button's checked
		/// state.
		/// </summary>
		bool IsViewInStitchUnit_CanExecute(object obj)
		{
			var parameter = obj as CheckableCommandParameter;
			if (parameter != null)
			{
				parameter.IsChecked = IsViewInStitchUnit;
				parameter.Handled = true; // This prevents the command from being executed
			}

			return true;
		}

		/// <summary>
		/// Checkable-toggle pattern for IsDebugShowLineInfo; it returns true whatever the parameter
		/// is.
		/// </summary>
		bool IsDebugShowLineInfo_CanExecute(object obj)
		{
			var parameter = obj as CheckableCommandParameter;
			if (parameter != null)
			{
				parameter.IsChecked = IsDebugShowLineInfo;
				parameter.Handled = true; // This prevents the command from being executed
			}

			return true;
		}


		/// <summary>
		/// Checkable-toggle pattern for IsDebugShowLineSteppingInfo.
		/// </summary>
		bool IsDebugShowLineSteppingInfo_CanExecute(object obj)
		{
			var parameter = obj as CheckableCommandParameter;
			if (parameter != null)
			{
				parameter.IsChecked = IsDebugShowLineSteppingInfo;
				parameter.Handled = true; // This prevents the command from being executed
			}

			return true;
		}

		/// <summary>
		/// Checkable-toggle pattern for IsDebugShowGradingPointInfo.
		/// </summary>
		bool IsDebugShowGradingPointInfo_CanExecute(object obj)
		{
			var parameter = obj as CheckableCommandParameter;
			if (parameter != null)
			{
				parameter.IsChecked = IsDebugShowGradingPointInfo;
				parameter.Handled = true; // This prevents the command from being executed
			}

			return true;
		}

		/// <summary>
		/// Checkable-toggle pattern that reflects IsMarkPointImagesVisible into the button's
		/// checked state.
		/// </summary>
		bool ShowMarkPointImages_CanExecute(object obj)
		{
			var parameter = obj as CheckableCommandParameter;
			if (parameter != null)
			{
				parameter.IsChecked = IsMarkPointImagesVisible;
				parameter.Handled = true; // This prevents the command from being executed
			}

			return true;
		}

		/// <summary>
		/// Checkable-toggle pattern that reflects IsMainLinesInSubColorsVisible into the button's
		/// checked state; like the others, it never disables the button.
		/// </summary>
		bool ShowMainLinesInSubLineColors_CanExecute(object obj)
		{
			var parameter = obj as CheckableCommandParameter;
			if (parameter != null)
			{
				parameter.IsChecked = IsMainLinesInSubColorsVisible;
				parameter.Handled = true; // This prevents the command from being executed
			}

			return true;
		}
	}
}

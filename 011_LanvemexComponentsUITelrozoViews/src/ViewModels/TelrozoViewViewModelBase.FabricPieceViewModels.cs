namespace Lanvemex.Components.UI.TelrozoViews.Common.ViewModels
{
	using System;
	using System.Collections.Generic;
	using System.Collections.Specialized;
	using System.Linq;
	using System.Windows;

	using GalaSoft.MvvmLight.Messaging;

	using JetBrains.Annotations;

	using Lanvemex.Components.Data;
	using Lanvemex.Components.Data.PatternData.Tables;
	using Lanvemex.Components.Infrastructure;
	using Lanvemex.Components.UI.BaseClasses;
	using Lanvemex.Components.UI.TelrozoViews.Common.Interfaces;
	using Lanvemex.Components.UI.TelrozoViews.Common.Selection;
	using Lanvemex.Components.UI.TelrozoViews.Common.ViewModels.FabricPiece;
	using Lanvemex.Components.UI.TelrozoViews.Common.ViewModels.SingleShapeParts;
	using Lanvemex.Components.UI.TelrozoViews.Common.Helpers;
	using Lanvemex.Components.ViewModelFactory;

	/// <summary>
	/// Abstract ViewModelBase for the TELROZO-Views
	/// </summary>
	public abstract partial class TelrozoViewViewModelBase : ViewModelBase,
			IEventAggregatorConsumer<TelrozoTemplateChangeMessage>,
			IEventAggregatorConsumer<TransactionChangedMessage>,
			IFocuslessKeyboardEventReceiver
	{
		/*
		-----------------------------------------------------
		-----------------     Normal Stuff     --------------
		-----------------------------------------------------
		*/

		#region Normal stuff

		/// <summary>
		/// Create the TelrozoFabricPieceViewModels and also its associated TelrozoSingleShapeViewModels.
		/// </summary>
		/// <returns>List with generated TelrozoFabricPieceViewModels.</returns>
		private List<TelrozoFabricPieceViewModel> CreateTelrozoFabricPieceViewModels()
		{
			var telrozoFabricPieceViewModels = new List<TelrozoFabricPieceViewModel>();

			foreach (var tableFabricPieceViewModel in ShapeDataViewModel.GradingDataViewModel.TableFabricPieceViewModel.Items)
			{
				var newTelrozoFabricPieceViewModel = new TelrozoFabricPieceViewModel(
						tableFabricPieceViewModel,
						Zoom,
						MixedItemSelectionService,
						IsDebugShowDebugOutput);
				telrozoFabricPieceViewModels.Add(newTelrozoFabricPieceViewModel);
				// Any reposition request of a piece only marks fabric pieces for update after the
				// transaction; the actual layout happens later.
				newTelrozoFabricPieceViewModel.RepositionRequestHandler += this.TelrozoFabricPieceViewModelOnRepositionRequestEventHandler;

				// The following SingleShapeViewModel corresponds to the above TableFabricPieceViewModel
				var singleShapeViewModelsInActiveSizeForThisFabricPiece =
						CurrentSelectedShapeSizeViewModel.SingleShapeCollection
							.Where(c => c.FabricPieceViewModel.Equals(tableFabricPieceViewModel)).ToList();

				// With IsAllSizesVisible the shapes of this fabric piece from every size are
				// collected; otherwise only those of the current size. Each view model is flagged
				// by whether its shape belongs to the active size.
				var telrozoSingleShapeViewModels = (
						from singleShapeViewModel in (this.IsAllSizesVisible
							? this.ShapeDataViewModel.Items.SelectMany(c => c.SingleShapeCollection.Where(singleShapeViewModel => singleShapeViewModel.FabricPieceViewModel.Equals(tableFabricPieceViewModel)))
							: singleShapeViewModelsInActiveSizeForThisFabricPiece)
					select new TelrozoSingleShapeViewModel(this, newTelrozoFabricPieceViewModel, singleShapeViewModel, singleShapeViewModelsInActiveSizeForThisFabricPiece.Contains(singleShapeViewModel))).ToList();

				// Set the last entry in the SingleShapeViewModels list as the active one.
				SingleShapeHelper.SetActiveSingleShapeToLastEntryInList(telrozoSingleShapeViewModels);

				// Assign TelrozoSingleShapeViewModels to TelrozoFabricPieceViewModel
				newTelrozoFabricPieceViewModel.TelrozoSingleShapeViewModels = telrozoSingleShapeViewModels;
			}

			return telrozoFabricPieceViewModels;
		}

		/// <summary>
		/// Called when a <see cref="TelrozoFabricPieceViewModel"/> needs an update/reposition.
		/// </summary>
		/// <remarks>Update List is set to the TelrozoFabricPieces is currently in.</remarks>
		/// <param name="sender">The first param.</param>
		/// <param name="eventArgs">The second param.</param>
		private void TelrozoFabricPieceViewModelOnRepositionRequestEventHandler(object sender, EventArgs eventArgs)
		{
			// The flag is OR-ed in so other pending update kinds already set are kept.
			this.UpdateKindAfterTransaction |= UpdateKindAfterTransaction.FabricPieces;
		}

		/// <summary>
		/// Updates the reference images.
		/// </summary>
		private void UpdateReferenceImages()
		{
			// first delete all background images
			foreach (var referenceImageViewModel in this.MixedItems.OfType<ReferenceImageViewModel>().ToList())
			{
				referenceImageViewModel.Cleanup();
				this.MixedItems.Remove(referenceImageViewModel);
			}

			if (this.ShapeDataViewModel == null)
			{
				// No proper initialization of the view models done yet.
				return;
			}

			if (!this.ShapeDataViewModel.Items.Any())
			{
				// No size viewmodels? Something's wrong!
				return;
			}

			var imagePool = this.ShapeData.ImagePool;

			// only create image view models for images not attached to any part of the shape
			foreach (var tableItemBackgroundImageViewModel in this.CurrentSelectedShapeSizeViewModel.TableBackgroundImageViewModel.Items.Where(c => c.SingleShapeKey.Equals(Key16.Empty)))
			{
				var imageSource = imagePool.GetImage(tableItemBackgroundImageViewModel.ImageKey);
				// Images missing from the pool are skipped rather than shown empty.
				if (imageSource == null)
				{
					continue;
				}

				var description = imagePool.GetName(tableItemBackgroundImageViewModel.ImageKey);
				if (string.IsNullOrEmpty(description))
				{
					// Fallback
					description = "Image";
				}

				var backgroundImageViewModel = new ReferenceImageViewModel(tableItemBackgroundImageViewModel, imageSource, this, description);

				this.MixedItems.Add(backgroundImageViewModel);
			}
		}

		/// <summary>
		/// Will be raised if the Background-Items collections changes.
		/// </summary>
		/// <param name="sender">The first param.</param>
		/// <param name="notifyCollectionChangedEventArgs">The second param.</param>
		private void BackgroundImageItemsChanged(object sender, NotifyCollectionChangedEventArgs notifyCollectionChangedEventArgs)
		{
			// Add and Remove both just set the background image flag; the images are rebuilt after
			// the transaction, not here.
			switch (notifyCollectionChangedEventArgs.Action)
			{
				case NotifyCollectionChangedAction.Add:

					// new image now visible
					this.UpdateKindAfterTransaction = this.UpdateKindAfterTransaction | UpdateKindAfterTransaction.BackgroundImages;
					break;

				case NotifyCollectionChangedAction.Remove:

					// None or more image now gone
					this.UpdateKindAfterTransaction = this.UpdateKindAfterTransaction | UpdateKindAfterTransaction.BackgroundImages;
					break;

				case NotifyCollectionChangedAction.Replace:
				case NotifyCollectionChangedAction.Move:
				case NotifyCollectionChangedAction.Reset: // List will be cleared of new received values. No update needed here.
				default:

					// Nothing meaningful, do nothing
					break;
			}
		}

		/// <summary>
		/// Repositions the fabric pieces on the canvas controller for the drawing area.
		/// </summary>
		/// <param name="fabricPieceViewModels">The fabric piece view models.</param>
		/// <param name="withTransaction">indicates whether update should be done with transaction or not</param>
		private void RepositionFabricPieces(IEnumerable<TelrozoFabricPieceViewModel> fabricPieceViewModels, bool withTransaction = true)
		{
			if (fabricPieceViewModels == null)
			{
				return;
			}

			var rectangleFabrics = new List<TelrozoFabricPieceViewModel>();
			var patternFabrics = new List<TelrozoFabricPieceViewModel>();

			// Split into Free Shapes (Rectangle, Circle, ..) and pattern based shapes
			foreach (var gfp in fabricPieceViewModels.Where(fabricPieceViewModel => fabricPieceViewModel.TableItemFabricPieceViewModel.IsShowAndUseShape).OrderBy(fp => fp.TableItemFabricPieceViewModel.Key.Key))
			{
				// Regular shapes and watermark lines form the upper row; every other kind goes
				// into the pattern row below.
				if (gfp.TableItemFabricPieceViewModel.ShapeKind == SingleShapeKind.RegularShape
					|| gfp.TableItemFabricPieceViewModel.ShapeKind == SingleShapeKind.WatermarkLine)
				{
					rectangleFabrics.Add(gfp);
				}
				else
				{
					patternFabrics.Add(gfp);
				}
			}

			// Start of the pattern row when no free shapes exist; it also becomes the top margin
			// above the free-shape row offset.
			double maxH = 10;

			// Without a transaction, tu stays null and the position changes are not grouped into
			// one transaction unit.
			TransactionUnit tu = withTransaction ? new TransactionUnit(TransactionId.CanvasControllerRepositionFabricPieces, true) : null;

			// Position of FabricPieces which consist of a RectanlgeFabric
			if (rectangleFabrics.Any())
			{
				// Pattern pieces go below the tallest free shape: the start value 10 plus its
				// height plus a 30 gap. With a tallest free shape of 100, pattern pieces start at
				// y = 140 (plus their container offset).
				maxH += rectangleFabrics.Max(c => c.Size.Height) + 30;
				double movingPosition = 5;
				foreach (var gp in rectangleFabrics)
				{
					// The absolute container offset is added so that a piece whose container
					// reaches into negative coordinates still lands inside the canvas. Each piece
					// starts 20 to the right of the previous piece's width, beginning at x = 5.
					gp.ActiveTelrozoSingleShapeViewModel.SingleShapeViewModel.SingleShapeMetaDataViewModel.GradingViewPosition =
					new Position<double>(Math.Abs(gp.FabricPieceContainerOffset.X) + movingPosition, Math.Abs(gp.FabricPieceContainerOffset.Y) + 10);
					movingPosition += gp.Size.Width + 20;
				}
			}

			// Position of FabricPieces which consist of a PatternFabric
			if (patternFabrics.Any())
			{
				double movingPosition = 5;
				foreach (var gfp in patternFabrics)
				{
					// Only the active single shape of each piece gets a new position; shapes of
					// other sizes are left where they are.
					gfp.ActiveTelrozoSingleShapeViewModel.SingleShapeViewModel.SingleShapeMetaDataViewModel.GradingViewPosition =
					new Position<double>(Math.Abs(gfp.FabricPieceContainerOffset.X) + movingPosition, Math.Abs(gfp.FabricPieceContainerOffset.Y) + maxH);
					movingPosition += gfp.Size.Width + 20;
				}
			}

			// The transaction unit is closed only after all positions are set, so the moves are
			// committed together.
			tu?.Close();
		}

		/// <summary>
		/// Finds all view models which may belong to a single shape free shape mark.
		/// It returns the BasicShapeViewModel which shows the independent grading path which belongs to the StartPoint and EndPoint
		/// of the corresponding BasicShapeViewModel and also the GradingPoints for each depending SingleShapeViewModel which have the same
		/// GradingPointId.
		/// </summary>
		/// <param name="freeShapeMarkViewModel"><see cref="FreeShapeMarkViewModel"/></param>
		/// <returns><see cref="IEnumerable{T}"/></returns>
		private IEnumerable<SingleShapePartViewModel> FindRelatedViewModels(FreeShapeMarkViewModel freeShapeMarkViewModel)
		{
			// The list is materialised because it is enumerated twice: for grading dimensions and
			// for grading points.
			var containerItems = System.Linq.Enumerable.OfType<TelrozoFabricPieceViewModel>(MixedItems).SelectMany(c => c.TelrozoSingleShapeViewModels).ToList();
			// A dimension is related if either its start or its end point is the mark's grading
			// point.
			var relatedGradingDimensionViewModels =
					containerItems
							.SelectMany(c => c.GradingDimensionViewModels).Where(c =>
								c.StartGradingPoint.TableItemGradingPointViewModel.Equals(freeShapeMarkViewModel.TableItemGradingPointViewModel)
								|| c.EndGradingPoint.TableItemGradingPointViewModel.Equals(freeShapeMarkViewModel.TableItemGradingPointViewModel)
							);

			var allGradingPointViewModels = GetGradingPointViewModelsOfSingleShapes(containerItems);

			return relatedGradingDimensionViewModels.Concat<SingleShapePartViewModel>(GetDependencyGradingPoints(freeShapeMarkViewModel, allGradingPointViewModels));
		}

		/// <summary>
		/// Finds all main shape line point view models which belong to the same shape line as the given main shape line.
		/// </summary>
		/// <param name="mainShapeLineViewModel"><see cref="MainShapeLineViewModel"/></param>
		/// <returns><see cref="IEnumerable{T}"/></returns>
		private IEnumerable<SingleShapePartViewModel> FindRelatedViewModels(MainShapeLineViewModel mainShapeLineViewModel)
		{
			var containerItems = System.Linq.Enumerable.OfType<TelrozoFabricPieceViewModel>(MixedItems).SelectMany(c => c.TelrozoSingleShapeViewModels);
			// Matching is by shape line key, so points of that line in every size and every fabric
			// piece are returned. The query is lazy and runs on each enumeration.
			var relatedMainShapeLinePointViewModels =
					containerItems
							.SelectMany(c => c.MainShapeLinePointViewModelsOfAllShapeElements).Where(c =>
								c.TableItemShapeLineKey.Equals(mainShapeLineViewModel.TableItemShapeLineKey)
							);

			return relatedMainShapeLinePointViewModels;
		}

		/// <summary>
		/// Finds all view models which may belong to a single shape knitting range placement.
		/// </summary>
		/// <param name="knittingRangeViewModel"><see cref="KnittingRangePlacementViewModel"/></param>
		/// <returns><see cref="SingleShapePartViewModel"/></returns>
		private IEnumerable<SingleShapePartViewModel> FindRelatedViewModels(KnittingRangePlacementViewModel knittingRangeViewModel)
		{
			// This yields exactly one item, which is null when the assigned grading point is not a
			// SingleShapePartViewModel.
			yield return knittingRangeViewModel.AssignedGradingPoint as SingleShapePartViewModel;
		}

		/// <summary>
		/// Finds all view models which may belong to a main shape line point.
		/// It returns the main shape lines of the same shape line, the grading dimensions which start or end at the
		/// grading point of the main shape line point and also the depending GradingPoints of the single shapes
		/// which contain the main shape line point.
		/// </summary>
		/// <param name="mainShapeLinePointViewModel"><see cref="MainShapeLinePointViewModel"/></param>
		/// <returns><see cref="IEnumerable{T}"/></returns>
		private IEnumerable<SingleShapePartViewModel> FindRelatedViewModels(MainShapeLinePointViewModel mainShapeLinePointViewModel)
		{
			// Only single shapes that contain the point itself are searched, so related lines and
			// dimensions come from those shapes alone.
			var containerItems = System.Linq.Enumerable.OfType<TelrozoFabricPieceViewModel>(MixedItems).SelectMany(c => c.TelrozoSingleShapeViewModels).Where(c => c.MainShapeLinePointViewModelsOfAllShapeElements.Contains(mainShapeLinePointViewModel)).ToList();

			var relatedMainShapeLineViewModels = containerItems.SelectMany(c => c.MainShapeLineViewModelsOfAllShapeElements).Where(c =>
					c.TableItemShapeLineKey.Equals(mainShapeLinePointViewModel.TableItemShapeLineKey));

			var relatedGradingDimensionViewModels =
				containerItems
					.SelectMany(c => c.GradingDimensionViewModels).Where(c =>
							c.StartGradingPoint.TableItemGradingPointViewModel.Equals(mainShapeLinePointViewModel.TableItemGradingPointViewModel)
							|| c.EndGradingPoint.TableItemGradingPointViewModel.Equals(mainShapeLinePointViewModel.TableItemGradingPointViewModel)
					);

			var allGradingPointViewModels = GetGradingPointViewModelsOfSingleShapes(containerItems);

			// The order of the result is lines first, then dimensions, then dependent grading
			// points.
			return relatedMainShapeLineViewModels.Concat<SingleShapePartViewModel>(
					relatedGradingDimensionViewModels.Concat<SingleShapePartViewModel>(GetDependencyGradingPoints(mainShapeLinePointViewModel, allGradingPointViewModels)));
		}

		#endregion Normal stuff
	}
}

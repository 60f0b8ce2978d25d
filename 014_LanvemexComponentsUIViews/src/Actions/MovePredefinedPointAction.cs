/*
 * Drags a predefined step point of a shape line. While the point moves, MoveTo updates its UI
 * center and rebuilds the preview connection line from every predefined step point. When the drag
 * ends, MoveCompleted derives base points from the details view model, stores them on the main
 * line's curve parameters, then recalculates the shape line geometry. Both methods return early
 * when the point or its details view model is null.
 */
using System.Windows;
using Lanvemex.Components.Business;
using Lanvemex.Components.Data;
using Lanvemex.Components.UI.Views.Helpers;
using Lanvemex.Components.UI.Views.ShapeLineItems;

namespace Lanvemex.Components.UI.Views.Actions
{
	public class MovePredefinedPointAction
	{
		public MovePredefinedPointAction(PredefinedStepPointViewModel predefinedStepPointViewModel) => PredefinedStepPointViewModel = predefinedStepPointViewModel;

		public PredefinedStepPointViewModel PredefinedStepPointViewModel
		{
			get;
		}

		public void MoveTo(Point absPosition)
		{
			var shapeLineDetailsViewModel = PredefinedStepPointViewModel?.ShapeLineDetailsViewModel;
			if (shapeLineDetailsViewModel == null)
			{
				return;
			}

			PredefinedStepPointViewModel.UiCenterPoint = absPosition;
			shapeLineDetailsViewModel.CreatePredefinedConnectionLine(shapeLineDetailsViewModel.PredefinedStepPoints);
		}

		public void MoveCompleted()
		{
			var shapeLineDetailsViewModel = PredefinedStepPointViewModel?.ShapeLineDetailsViewModel;
			if (shapeLineDetailsViewModel == null)
			{
				return;
			}

			var basePoints = ShapeLineDetailsHelper.CreatePredefinedStepsBasePoints(shapeLineDetailsViewModel);

			// The base point assignment and the geometry update share one PredefinedLineStepMove
			// transaction unit.
			using (new TransactionUnit(TransactionId.PredefinedLineStepMove, true))
			{
				shapeLineDetailsViewModel.MainTableItemShapeLineViewModel.CurveParameterForMainLine.
					PredefinedStepsBasePoints = basePoints;
				Lanvemex.DependencyInjectionFactory.GetInstance<IShaping>().SingleShapeBusiness.
					UpdateShapeLineGeometry(
						shapeLineDetailsViewModel.MainTableItemShapeLineViewModel, false);
			}
		}
	}
}

namespace Lanvemex.Components.Business
{
	using System;
	using System.Collections.Generic;
	using System.Linq;
	using Lanvemex.Components.Data;
	using Lanvemex.Components.Data.PatternData.Shape;
	using Lanvemex.Components.Data.PatternData.Tables;
	using Lanvemex.Components.ViewModelFactory;

	/// <summary>
	/// Provides methods for functions related to the control dimensioning. Control dimensions 
	/// allow the positioning of the parts they refer to at a specific distance from the 
	/// dimensioning start point.
	/// </summary>
	internal sealed partial class ControlDimensioningBusiness : IControlDimensioningBusiness
	{
		#region Fields

		private readonly PatternBusiness										_patternVisionViewModel;
		/// <summary>
		/// Resolved once per instance through the dependency injection factory.
		/// </summary>
		private readonly IShapeLines										_shapeLinesBusiness			= DependencyInjectionFactory.GetInstance<IShapeLines>();
		#endregion

		#region Constructors

		/// <summary>
		/// Default constructor assigns the ViewModel of the Pattern Vision to the private field.
		/// </summary>
		public ControlDimensioningBusiness(PatternBusiness patternVisionViewModel)
		{
			_patternVisionViewModel = patternVisionViewModel;
		}

		#endregion

		#region Public methods

		/// <summary>
		/// Recalculates the distances of all control dimensioning viewmodels in the shape given by
		/// <paramref name="shapeDataViewModel"/>.
		/// </summary>
		/// <param name="shapeDataViewModel">The shape.</param>
		public void CalculateAllControlDimensioning(IShapeDataViewModel shapeDataViewModel)
		{
			// Each dimension is recalculated on its own; none depends on another's result.
			foreach (var cd in shapeDataViewModel.GradingDataViewModel.TableControlDimensioningViewModel.Items)
				CalculateDistanceOfLines(cd);
		}

		/// <summary>
		/// Removes the control dimensioning viewmodel.
		/// </summary>
		/// <param name="tableItemControlDimensioningViewModel">The table item control dimensioning view model.</param>
		public void RemoveControlDimensioning(ITableItemControlDimensioningViewModel tableItemControlDimensioningViewModel)
		{
			tableItemControlDimensioningViewModel.TableControlDimensioningViewModel.RemoveItem(tableItemControlDimensioningViewModel);
		}

		#endregion

		#region Internal and private methods

		/// <summary>
		/// Calculates the distances of all control dimensioning viewmodels related to the fabric piece
		/// identified by <paramref name="fabricPieceViewModel"/>.
		/// </summary>
		/// <param name="fabricPieceViewModel">The fabric piece viewmodel.</param>
		internal void CalculateDistanceOfLines(ITableItemFabricPieceViewModel fabricPieceViewModel)
		{
			// Only dimensions whose fabric piece is this same viewmodel instance are recalculated.
			foreach (var cd in fabricPieceViewModel.ShapeDataViewModel.GradingDataViewModel.TableControlDimensioningViewModel.Items.Where(c => c.StartGradingPointViewModel.FabricPieceViewModel == fabricPieceViewModel))
				CalculateDistanceOfLines(cd);
		}

		/// <summary>
		/// Calculates the distance of one control dimensioning in each of its sizes: the distance of
		/// its start and end grading points in its direction, in stitches of the stitch density of
		/// the start point's fabric piece.
		/// </summary>
		/// <param name="controlDimensioningViewModel">The control dimensioning viewmodel.</param>
		private void CalculateDistanceOfLines(ITableItemControlDimensioningViewModel controlDimensioningViewModel)
		{
			var start = controlDimensioningViewModel.StartGradingPointViewModel;
			var end = controlDimensioningViewModel.EndGradingPointViewModel;
			// Stitches (needles or rows) per the shape's knitting ratio, as the measurements take it.
			var stitchDensity = start.FabricPieceViewModel.StitchDensityPatternViewModel;
			var knittingRatio = controlDimensioningViewModel.ShapeDataViewModel.GradingDataViewModel.GradingPropertiesDataViewModel.StitchDensityTo;
			var densityFactor = (controlDimensioningViewModel.IsHorizontal ? stitchDensity.Needles : stitchDensity.Rows) / knittingRatio;
			foreach (var sizeSpecific in controlDimensioningViewModel.SizeSpecificControlDimensioningCollection)
			{
				var startPosition = start.GetRefPositionInfoBaseVm(sizeSpecific.ShapeSizeViewModel);
				var endPosition = end.GetRefPositionInfoBaseVm(sizeSpecific.ShapeSizeViewModel);
				var distanceInCm = controlDimensioningViewModel.IsHorizontal
					? endPosition.AbsolutePositionXInCm - startPosition.AbsolutePositionXInCm
					: endPosition.AbsolutePositionYInCm - startPosition.AbsolutePositionYInCm;
				sizeSpecific.LengthInStitches = (int)Math.Round(Math.Abs(distanceInCm) * densityFactor);
			}
		}

		/// <summary>
		/// Adds the element length to the running distance and returns which side of the start
		/// point it ends on. Without an element, the line's flip mark decides. In inverted mode an
		/// inverted element first negates the distance, and the distance is made absolute only
		/// after the sign is taken. Example: distance 120 on an inverted element of length 50 gives
		/// -120 + 50 = -70, so it returns false and leaves length at 70.
		/// </summary>
		private bool CalculateSigned(bool invert, IShapeElementViewModel shapeElementViewModel, ITableItemShapeLineViewModel shapeLineViewModel, ref int length)
		{
			if (shapeElementViewModel == null)
				return shapeLineViewModel.FlipMark == FlipMark.Unflip;
			else
			{
				if (shapeElementViewModel.IsInverted && invert)
					length = -length;

				// Inverted mode adds the processed length; otherwise it adds the raw length.
				length = length + (invert ? shapeElementViewModel.Length.LengthInMilliMeter : shapeElementViewModel.Length.RawLengthInMilliMeter);

				var result = length > 0;
				if (invert)
					length = Math.Abs(length);

				return result;
			}
		}

		/// <summary>
		/// Item1 is the dimension distance. Item2 is an alternative distance and stays 0 when none
		/// differs from Item1. At least one element must be given, or no fabric piece is found and
		/// this throws.
		/// </summary>
		private Tuple<int, int> CalculateDimensioningDistance(IShapeElementViewModel startShapeElementViewModel, ITableItemShapeLineViewModel startShapeLineViewModel, 
			IShapeElementViewModel endShapeElementViewModel, ITableItemShapeLineViewModel endShapeLineViewModel, bool isStartLineInverted)
		{
			ITableItemFabricPieceViewModel fabricPieceViewModel = null;
			ITableRefShapeLine shapeLineTable = null;
			if (startShapeElementViewModel != null)
			{
				var singleShape = startShapeElementViewModel.SingleShapeViewModel;
				fabricPieceViewModel = singleShape.FabricPieceViewModel;
				shapeLineTable = singleShape.ShapeData.Tables.TableOfRef<ITableRefShapeLine>(TableKind.ShapeLine); // Get table with shape lines defined in the Pattern Composer 
			}
			// When both ends are given, the end element's fabric piece and its transformed-line
			// table replace those taken from the start element.
			if (endShapeElementViewModel != null)
			{
				var singleShape = endShapeElementViewModel.SingleShapeViewModel;
				fabricPieceViewModel = singleShape.FabricPieceViewModel;
				shapeLineTable = singleShape.ShapeData.Tables.TableOfRef<ITableRefShapeLine>(TableKind.TransformedLine); // Get table with shape lines created througt offset or grading
			}
			if (fabricPieceViewModel == null)
				throw new InvalidStateException("There is no fabric piece data available.");

			var fabricPieceRoundness = fabricPieceViewModel.Rounding;
			// A nonzero even rounding flips the inversion flag. An odd rounding leaves the flag
			// and scales the result at the end instead.
			if (!(fabricPieceRoundness == 0))
			{
				if (fabricPieceRoundness % 2 == 0)
					isStartLineInverted = !isStartLineInverted;
			}

			// Get a list of connecting shape lines.
			IList<Key16> distancesStartShapeLine = null;
			if (startShapeElementViewModel != null && startShapeLineViewModel != null)
				distancesStartShapeLine = GetShapelines(shapeLineTable, startShapeElementViewModel, startShapeLineViewModel.LineLocationForMainLine);

			IList<Key16> distancesEndShapeLine = null;
			if (endShapeElementViewModel != null && endShapeLineViewModel != null)
				distancesEndShapeLine = GetShapelines(shapeLineTable, endShapeElementViewModel, endShapeLineViewModel.LineLocationForMainLine);

			int startDistance = CommonConstants.Zero;
			int endDistance = CommonConstants.Zero;
			int deltaDistance = CommonConstants.Zero;
			int alternativeDistance = CommonConstants.Zero;

			var isEndLineInverted = CommonConstants.False;
			var isDeltaLineInverted = CommonConstants.False;
			var startDistanceToNextStartPoint = CommonConstants.Zero;
			var endDistanceToNextStartPoint = CommonConstants.Zero;

			if (distancesStartShapeLine != null)
			{
				// Calculate distance from start point to start shape line.
				foreach (var shapeLine in distancesStartShapeLine)
				{
					// Every listed key must exist in the table; a missing one is treated as an
					// inconsistent state.
					if (!shapeLineTable.ContainsKey(shapeLine))
						throw new InvalidStateException($"There is no shape line data available. Invalid key {shapeLine.Key} in line index array.");
					startDistance += (int)(isStartLineInverted ? shapeLineTable[shapeLine].TransformedLength : shapeLineTable[shapeLine].Length); // On a control dimensioning, the direction doesn't matter (length always positiv) but for special cases e.g. zig zag shape line.

					// Special case: Zig-zag.
					if (shapeLine.Key == startShapeLineViewModel.Key)
					{
						if (!isStartLineInverted)
							break;

						var terminalKey = GetSiblingShapeLine(shapeLineTable, shapeLine, startShapeElementViewModel);
						if (terminalKey.Key == Key16.Empty.Key)
							break;

						if (!shapeLineTable.ContainsKey(terminalKey))
							throw new InvalidStateException($"There is no shape line data available. Invalid key {terminalKey.Key} in line index array.");
						startDistanceToNextStartPoint = (int)(startDistance + shapeLineTable[terminalKey].TransformedLength); // Start distance of the "invertet-connected" shape line.
						break;
					}
				}

				isEndLineInverted = CalculateSigned(isStartLineInverted, startShapeElementViewModel, startShapeLineViewModel, ref startDistance);
			}

			if (distancesEndShapeLine != null)
			{
				// Calculate distance from start point to end line.
				foreach (var shapeLine in distancesEndShapeLine)
				{
					if (!shapeLineTable.ContainsKey(shapeLine))
						throw new InvalidStateException($"There is no shape line data available. Invalid key {shapeLine.Key} in line index array.");
					endDistance += (int)(isStartLineInverted ? shapeLineTable[shapeLine].TransformedLength : shapeLineTable[shapeLine].Length); // On a control dimensioning, the direction doesn't matter (length always positiv) but for special cases e.g. zig zag shape line.

					// Special case: Zig-zag.
					if (shapeLine.Key == endShapeLineViewModel.Key)
					{
						if (!isStartLineInverted)
							break;

						var terminalKey = GetSiblingShapeLine(shapeLineTable, shapeLine, endShapeElementViewModel);
						if (terminalKey.Key == Key16.Empty.Key)
							break;

						if (!shapeLineTable.ContainsKey(terminalKey))
							throw new InvalidStateException($"There is no shape line data available. Invalid key {terminalKey.Key} in line index array.");
						endDistanceToNextStartPoint = (int)(endDistance + shapeLineTable[terminalKey].TransformedLength); // Start distance of the "invertet-connected" shape line.
						break;
					}
				}

				isDeltaLineInverted = CalculateSigned(isStartLineInverted, endShapeElementViewModel, endShapeLineViewModel, ref endDistance);
			}

			// Calculate the delta distance.
			if (startShapeLineViewModel != null && endShapeLineViewModel != null)
			{

				// The two ends lie on different sides. In inverted mode their absolute distances
				// are added; otherwise they are subtracted.
				if (isEndLineInverted != isDeltaLineInverted)
				{
					deltaDistance = isStartLineInverted ? Math.Abs(startDistance + endDistance) : Math.Abs(startDistance - endDistance);
					// An alternative is taken only when both sibling distances were found.
					if (isStartLineInverted && startDistanceToNextStartPoint != 0 && endDistanceToNextStartPoint != 0)
					{
						var tmp = Math.Abs(startDistanceToNextStartPoint + endDistanceToNextStartPoint);
						if (tmp != deltaDistance)
							alternativeDistance = tmp;
					}
				}
				else
				{
					deltaDistance = endDistance - startDistance;
					if (isStartLineInverted)
					{
						var tmp = Math.Abs(endDistanceToNextStartPoint - startDistanceToNextStartPoint);
						if (tmp != deltaDistance)
							alternativeDistance = tmp;
					}
				}
			}
			else
			{
				// Only one end is given, so the distance runs from the start point. If neither end
				// is given, the distance stays 0.
				if (startShapeLineViewModel != null)
					deltaDistance = isStartLineInverted && isEndLineInverted ? -startDistance : startDistance;
				if (endShapeLineViewModel != null)
					deltaDistance = isStartLineInverted && isDeltaLineInverted ? -endDistance : endDistance;
			}

			if (fabricPieceRoundness != 0)
			{
				if (fabricPieceRoundness % 2 != 0)
				{
					// Odd rounding scales the distance by a factor proportional to the rounding
					// value.
					double factor = GeometryFactors.ScaleFactorCdToCalc * fabricPieceRoundness / GeometryFactors.RelevantCalculationUnit;
					deltaDistance = (deltaDistance / factor).ToInt();
					if (alternativeDistance != 0)
						alternativeDistance = (alternativeDistance / factor).ToInt();
				}
			}

			return new Tuple<int, int>(deltaDistance, alternativeDistance);
		}

		/// <summary>
		/// Returnes the sibling line for the node intersection.
		/// </summary>
		/// <param name="shapeLineTable">The shape-line table.</param>
		/// <param name="shapeLine">The source shape line.</param>
		/// <param name="shapeElementViewModel">The shape element viewmodel identifies the node intersection.</param>
		private Key16 GetSiblingShapeLine(ITableRefShapeLine shapeLineTable, Key16 shapeLine, IShapeElementViewModel shapeElementViewModel)
		{
			// Two steps: from the line to its node at this element, then from that node to the
			// next line. That next line counts as the sibling only if it is a transformed line
			// with the same number as the node.
			var node = _shapeLinesBusiness.GetTerminalKey(shapeLineTable, shapeElementViewModel.Key, shapeLine, false);
			if (node.Key == Key16.Empty.Key)
				return Key16.Empty;

			var line = _shapeLinesBusiness.GetTerminalKey(shapeLineTable, shapeElementViewModel.Key, node, false);
			if (line.Key == Key16.Empty.Key)
				return Key16.Empty;

			return shapeLineTable[line].ShapeElementType == ShapeElementType.TransformedLine && shapeLineTable[line].MainIndex == shapeLineTable[node].MainIndex ? line : Key16.Empty;
		}

		/// <summary>
		/// Returns a list of all shape lines between the two intersection points.
		/// </summary>
		/// <param name="shapeLineTable">The shape-line table.</param>
		/// <param name="shapeElementViewModel">The shape element viewmodel identifying the nodes.</param>
		/// <param name="location">The line location.</param>
		private IList<Key16> GetShapelines(ITableRefShapeLine shapeLineTable, IShapeElementViewModel shapeElementViewModel, LineLocation location)
		{
			// Keeps related lines of either kind at the given location, in the order of
			// RelatedShapeLines.
			var shapelinesBetweenNodes = shapeElementViewModel.ShapeLineKeys.Where(l =>
				shapeLineTable[l].ShapeElementType == ShapeElementType.Line && 
				shapeLineTable[l].LineLocationForMainLine == location || 
				(shapeLineTable[l].ShapeElementType == ShapeElementType.TransformedLine && shapeLineTable[l].LineLocationForMainLine == location)).ToList();

			// Order shape lines so that a transformed shape line precedes its sibling shape line.
			for (var i = 0; i < shapelinesBetweenNodes.Count - 1; i++)
			{
				if (shapeLineTable[shapelinesBetweenNodes[i]].MainIndex == shapeLineTable[shapelinesBetweenNodes[i + 1]].MainIndex)
				{
					if (shapeLineTable[shapelinesBetweenNodes[i]].ShapeElementType != ShapeElementType.TransformedLine)
					{
						if (shapeLineTable[shapelinesBetweenNodes[i + 1]].ShapeElementType == ShapeElementType.TransformedLine)
						{
							var shapeLine = shapelinesBetweenNodes[i];
							shapelinesBetweenNodes[i] = shapelinesBetweenNodes[i + 1];
							shapelinesBetweenNodes[i + 1] = shapeLine;
						}
					}
				}
			}
			return shapelinesBetweenNodes;
		}
		#endregion
	}
}

/*
 * Turns shape line view models into frozen WPF geometries: closed outlines, open polylines,
 * per-color polyline runs and knitting range rectangles. It also provides zoom-dependent scaling
 * and the math for centering hit-test rectangles. Every rasterized position goes through InvertY
 * before it is drawn, but CreatePolyLineFromPoints uses PositionInCm unchanged. The methods don't
 * call each other, apart from the hit-test pair and the ellipse overload. They share only
 * MaxZoomExpansion and the static fields.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Media;
using Lanvemex.Components.UI.TelrozoViews.Common.Extensions;
using Lanvemex.Components.UI.TelrozoViews.Common.ViewModels.SingleShapeParts;
using Lanvemex.Extensions;
using static Lanvemex.ImageLibrary;

namespace Lanvemex.Components.UI.TelrozoViews.Common.Helpers
{
	/// <summary>A collection of preconfigured geometric helper methods.</summary>
	internal static class GeometryHelpers
	{
		/// <summary>
		/// Zoom level beyond which zoom-dependent sizes stop growing on screen;
		/// CalcZoomRescalingFactor and CalculateZoomDependendingRadius both compare against it.
		/// </summary>
		public const double MaxZoomExpansion = 8.0;

		public static double KnittingRangeControlBarWidth = 3.0;
		public static double KnittingRangeControlBarLabelHeight = 2.3;
		/// <summary>
		/// Loaded once, when the class is initialized, and shared by every caller.
		/// </summary>
		public static DrawingBrush ErrorBrush = Lanvemex.ImageLibrary.LoadVectorGraphic("StateError16");

		/// <summary>Function that returns the factor for rescaling geometry parts in order to not violate the max zoom expansion constraint.</summary>
		/// <param name="zoom">Current zoom factor.</param>
		/// <returns></returns>
		internal static double CalcZoomRescalingFactor(double zoom)
		{
			if (zoom < MaxZoomExpansion)
			{
				return 1; // there is no rescaling in this case, factor 1 is basically an identity
			}

			// Zoom 16 gives 8 / 16 = 0.5. At exactly 8 this branch yields 1, so the factor has no
			// jump at the threshold.
			return MaxZoomExpansion / zoom;
		}

		internal static EllipseGeometry GetEllipseGeometry(Point center, Point radius, bool asFreezable = false)
		{
			// The point's X and Y serve as the horizontal and vertical radii.
			return GetEllipseGeometry(center, radius.X, radius.Y, asFreezable);
		}

		internal static EllipseGeometry GetEllipseGeometry(Point center, double radiusX, double radiusY, bool asFreezable = false)
		{
			var ellipse = new EllipseGeometry
			              {
				              Center = center,
				              RadiusX = radiusX,
				              RadiusY = radiusY
			              };

			// A frozen geometry can no longer be modified and may be shared across threads.
			if (asFreezable)
			{
				ellipse.Freeze();
			}

			return ellipse;
		}

		internal static StreamGeometry CreatePolyLineGeometryOfMainLines(IEnumerable<MainShapeLineViewModel> mainLineViewModels)
		{
			// Materialized once because the sequence is read twice, by First() and by the loop.
			var mainLineViewModelsArray = mainLineViewModels.ToArray();

			var streamGeometry = new StreamGeometry();

			using (StreamGeometryContext geometryContext = streamGeometry.Open())
			{
				// Filled and closed figure starting at the first point of the first line; empty
				// input or a line without points makes First() throw.
				geometryContext.BeginFigure(mainLineViewModelsArray.First().RasterizedInfos.First().Position.InvertY(), true, true);

				var pointCollection = Enumerable.Empty<Point>();

				foreach (var modelOfMainLineShape in mainLineViewModelsArray)
				{
					// Lines flagged IsLocationRightHalf add their points in reverse order, so each
					// line is walked in the opposite direction within the single outline. Concat
					// stays lazy until ToList below.
					pointCollection = pointCollection.Concat(
						modelOfMainLineShape.IsLocationRightHalf
							? modelOfMainLineShape.RasterizedInfos.Select(c => c.Position.InvertY()).Reverse()
							: modelOfMainLineShape.RasterizedInfos.Select(c => c.Position.InvertY()));
				}

				geometryContext.PolyLineTo(pointCollection.ToList(), true, false);
			}

			streamGeometry.Freeze();

			return streamGeometry;
		}
		
		
		internal static StreamGeometry CreateShapeElementStreamGeometry(IEnumerable<MainShapeLineViewModel> shapeLineViewModels)
		{
			var mainShapeLineViewModels = shapeLineViewModels.ToList();
			// An empty input yields null rather than a geometry, so callers must handle null.
			if(!mainShapeLineViewModels.Any())
			{
				return null;
			}
			
			// Points of all lines are joined in the given order, without the right-half reversal
			// used in CreatePolyLineGeometryOfMainLines.
			var rasterizedInfos =
				mainShapeLineViewModels.SelectMany(item => item.RasterizedInfos.Select(c => c.Position.InvertY())).ToList();
				
			var streamGeometry = new StreamGeometry();

			using (StreamGeometryContext geometryContext = streamGeometry.Open())
			{
				geometryContext.BeginFigure(mainShapeLineViewModels.First().RasterizedInfos.First().Position.InvertY(), true, true);
	
				geometryContext.PolyLineTo(rasterizedInfos, true, false);
			}
	
		    // With EvenOdd, areas where the outline overlaps itself are left unfilled. This must
		    // be set before Freeze, because a frozen geometry can't be changed.
		    streamGeometry.FillRule = FillRule.EvenOdd;		    
			streamGeometry.Freeze();

			return streamGeometry;
		}
			

		internal static StreamGeometry CreatePolyLineGeometryFromMainLine(MainShapeLineViewModel mainShapeLineViewModel)
		{
			var streamGeometry = new StreamGeometry();

			using (StreamGeometryContext geometryContext = streamGeometry.Open())
			{
				// Open figure (not closed), so the line is drawn as a stroke rather than an
				// outline; throws if there are no rasterized points.
				geometryContext.BeginFigure(mainShapeLineViewModel.RasterizedInfos.First().Position.InvertY(), true, false);

				geometryContext.PolyLineTo(mainShapeLineViewModel.RasterizedInfos.Select(c => c.Position.InvertY()).ToList(), true, false);
			}

			streamGeometry.Freeze();

			return streamGeometry;
		}

		/// <summary>
		/// Splits the rasterized points into runs of equal TableItemShapeLineKey and gives each run
		/// the color of the sub shape line with that key. When the key changes, the new point is
		/// appended to the old run, so neighbouring runs share a point and join without a gap.
		/// Example: keys A,A,B,B for p0..p3 give run A = p0,p1,p2 and run B = p2,p3,p3.
		/// </summary>
		internal static List<Tuple<Brush, Geometry>> CreateColoredPolylinesOfMainLineViewModel(MainShapeLineViewModel mainShapeLineViewModel)
		{
			var geometryColorPairs = new List<Tuple<Brush, Point[]>>();
			var geometries = new List<Tuple<Brush, Geometry>>();

			// A null point list yields an empty result instead of an exception.
			if(mainShapeLineViewModel.RasterizedInfos == null)
			{
				return geometries;
			}


			var rasterizedInfoArray = mainShapeLineViewModel.RasterizedInfos.ToArray();

			var positions = new List<Point>();

			var currentKey = rasterizedInfoArray.FirstOrDefault()?.TableItemShapeLineKey;

			foreach(var rasterizedInfo in rasterizedInfoArray)
			{
				if(rasterizedInfo.TableItemShapeLineKey.Equals(currentKey) == false)
				{
					//Wechsel der ShapeLine-Linie
					positions.Add(rasterizedInfo.Position.InvertY());

					var shapecolor = mainShapeLineViewModel.TableItemShapeLineViewModel.SubTableItemShapeLineCollection.FirstOrDefault(c => c.Key.Equals(currentKey));
					// A run whose key has no matching sub shape line is dropped, so no geometry is
					// made for it.
					if(shapecolor != null)
					{
						geometryColorPairs.Add(new Tuple<Brush, Point[]>(new SolidColorBrush(shapecolor.Color), positions.ToArray()));
					}

					currentKey = rasterizedInfo.TableItemShapeLineKey;

					// The new run starts with the point that was just appended to the previous
					// one.
					positions.Clear();
				}

				positions.Add(rasterizedInfo.Position.InvertY());
			}

			//Es bleiben immer die letzten 2 Elemente übrig ...
			positions.Add(rasterizedInfoArray.Last().Position.InvertY());

			// Only the final run may fall back to the parent line's own color, when its key equals
			// the parent key; earlier runs without a match were already dropped.
			var lastShape = mainShapeLineViewModel.TableItemShapeLineViewModel.SubTableItemShapeLineCollection.FirstOrDefault(c => c.Key.Equals(currentKey));

			if(lastShape == null)
			{
				if(mainShapeLineViewModel.TableItemShapeLineViewModel.Key.Equals(currentKey))
				{
					lastShape = mainShapeLineViewModel.TableItemShapeLineViewModel;
				}
			}

			if(lastShape != null)
			{
				geometryColorPairs.Add(new Tuple<Brush, Point[]>(new SolidColorBrush(lastShape.Color), positions.ToArray()));
			}

			//Aus der Liste der Points-Tupel wird jetzt eine Geometry erzeugt ...
			foreach(Tuple<Brush, Point[]> geometryColorPair in geometryColorPairs)
			{
				var streamGeometry = new StreamGeometry();

				using (StreamGeometryContext geometryContext = streamGeometry.Open())
				{
					// Every run holds at least one point. A single point produces a figure with no
					// segments.
					geometryContext.BeginFigure(geometryColorPair.Item2[0], true, false);

					for(int geometryIndex = 1; geometryIndex < geometryColorPair.Item2.Length; geometryIndex++)
					{
						geometryContext.LineTo(geometryColorPair.Item2[geometryIndex], true, false);
					}

					geometries.Add(new Tuple<Brush, Geometry>(geometryColorPair.Item1, streamGeometry));
				}
				// Freezing happens after the context is closed by the using block. The geometry
				// added to the list above is this same object, so it is frozen as well.
				streamGeometry.Freeze();
			}

			return geometries;
		}

		internal static RectangleGeometry CreateKnittingRangeRectangleGeometry(IEnumerable<MainShapeLineViewModel> mainLinesOfBody,
		                                                                       KnittingRangePlacementViewModel knittingRangePlacementViewModel)
		{
			// The rectangle spans the whole shape horizontally, from the smallest to the largest
			// shape line point X.
			var minLeft = knittingRangePlacementViewModel.TelrozoSingleShapeViewModel.MinShapeLinePointPositionInCm.X;
			var maxRight = knittingRangePlacementViewModel.TelrozoSingleShapeViewModel.MaxShapeLinePointPositionInCm.X;
			var height = knittingRangePlacementViewModel.Height;
			
			// Top of the knitting range, its Y position plus its height. For example, Y 10 and
			// height 5 give 15. Invert turns this into the rectangle's start Y, and the Rect then
			// extends by height in positive Y.
			var fullHeightOfRepeat = knittingRangePlacementViewModel.KnittingRangePlacementDataViewModel.KnittingRangePlacementRasterDataViewModel.YPositionInCm + height;
			var knittingRepeatLowerYPos = fullHeightOfRepeat.Invert();

			var startPoint = new Point(minLeft, knittingRepeatLowerYPos);
			var size = new Size(maxRight - minLeft, height);

			var rectangleGeometry = new RectangleGeometry(new Rect(startPoint, size));
			rectangleGeometry.Freeze();

			return rectangleGeometry;
		}

		/// <summary>If we do hit test we want to center the hit test with the current focus, the mouse position, inside the hit test region. <br />This
		/// function calculates the position, so that the <see cref="currentMousePosition"/> is centered in the rectangle of the hittest which is
		/// described by <see cref="hitTestRange"/>.</summary>
		/// <param name="currentMousePosition">the current mouse position where we want to be centered</param>
		/// <param name="hitTestRange">the hittest rectangle which describes it's width and height</param>
		/// <returns>the left and top coordination for the hittest rectangle, so that the current mouse position will be centered</returns>
		internal static Point CalculateRectanglePositionFromMouseCursor(Point currentMousePosition, Size hitTestRange)
		{
			// Mouse (100, 50) with a 10 x 6 range gives (95, 47), so the rectangle extends 5 and 3
			// units on each side of the cursor.
			double left = currentMousePosition.X - hitTestRange.Width / 2;
			double top = currentMousePosition.Y - hitTestRange.Height / 2;

			return new Point(left, top);
		}

		internal static double CalculateZoomDependendingRadius(double defaultRadius, double zoom)
		{
			var factor = 1d;

			// Example: radius 4 at zoom 16 gives factor 2 and radius 2. The result equals
			// defaultRadius * CalcZoomRescalingFactor(zoom).
			if(zoom > MaxZoomExpansion)
			{
				factor = zoom / MaxZoomExpansion;
			}

			return defaultRadius / factor;
		}

		/// <summary>Creates a hit test rectangle in the defined range and around the current shape focus.</summary>
		/// <param name="currentMousePosition">current mouse position</param>
		/// <param name="hitTestRange">hit test range which describes the region</param>
		/// <returns></returns>
		internal static Rect CreateHitTestRectangle(Point currentMousePosition, Size hitTestRange)
		{
			// Uses the centered top-left corner, so the cursor lies at the middle of the returned
			// Rect.
			return new Rect(CalculateRectanglePositionFromMouseCursor(currentMousePosition, hitTestRange), hitTestRange);
		}

		internal static StreamGeometry CreatePolyLineFromPoints(IEnumerable<MainShapeLinePointViewModel> endPoints)
		{
			// Uses PositionInCm directly, without the InvertY applied in the other polyline
			// builders.
			var pointCollection = endPoints.Select(item => item.PositionInCm).ToList();
			var streamGeometry = new StreamGeometry();

			using (StreamGeometryContext geometryContext = streamGeometry.Open())
			{
				// The first point is also the first PolyLineTo target, which adds a zero-length
				// segment; empty input makes First() throw.
				geometryContext.BeginFigure(pointCollection.First(), true, false);
				geometryContext.PolyLineTo(pointCollection, true, false);
			}

			streamGeometry.Freeze();

			return streamGeometry;
		}
	}
}

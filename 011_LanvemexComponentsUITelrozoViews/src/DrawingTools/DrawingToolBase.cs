/*
 * Shared base for the drawing tools: it holds the cursor, zoom, active state and the host an
 * action runs in. It turns mouse moves into a geometry hit test that highlights the visual under
 * the pointer and opens its tooltip. OnMouseMove builds a small ellipse around the pointer.
 * VisualTreeHelper.HitTest walks the host through MyHitTestFilter and CustomHitTestResultCallback
 * into CustomHitTestResultList, and GetIndividualHitTestResultObject picks one result. Subclasses
 * read the DrawingVisualUnderMouse this sets and override the empty mouse handlers.
 */
namespace Lanvemex.Components.UI.TelrozoViews.Common.DrawingTools
{
	using Business;
	using Common.DrawingVisualHosts;
	using Common.DrawingVisuals;
	using Common.Helpers;
	using Common.Interfaces;
	using Common.ViewModels;
	using ITelrozoViews.DrawingTools;
	using System;
	using System.Collections.Generic;
	using System.Linq;
	using System.Windows;
	using System.Windows.Controls;
	using System.Windows.Input;
	using System.Windows.Media;

	internal abstract class DrawingToolBase
	{
		/// <summary>
		/// Half-size of the pick area in screen pixels; divided by ZoomValue it becomes the ellipse
		/// radius in host coordinates.
		/// </summary>
		private static readonly Size HitTestRange = new Size(3, 3);

		protected DrawingToolBase(TelrozoViewViewModelBase telrozoViewViewModelBase, Cursor cursor = null)
		{
			TelrozoViewViewModelBase = telrozoViewViewModelBase;
			Cursor = cursor ?? Cursors.Arrow;
			// Default zoom gives a radius of 3 / 5 = 0.6 per axis until a caller sets the real
			// zoom.
			ZoomValue = 5;
			CustomHitTestResultList = new List<DependencyObject>();
			TelrozoSelectionService = DependencyInjectionFactory.GetInstance<IGlobalStatus>().TelrozoSelectionService;
		}

		public Cursor Cursor { get; set; }

		public IList<DependencyObject> CustomHitTestResultList { get; set; }

		public virtual bool IsActive
		{
			get; protected set;
		}

		public bool IsMultiAction { get; set; }

		public double ZoomValue { get; set; }

		internal ITelrozoSelectionService TelrozoSelectionService { get; }

		internal TelrozoSingleShapeVisualHost CurrentActionedTelrozoSingleShapeVisualHost { get; set; }

		protected TelrozoViewViewModelBase TelrozoViewViewModelBase { get; }

		internal virtual void HandleKeyboardEventInCurrentActionedSingleShapePanel(TelrozoSingleShapeVisualHost telrozoSingleShapeVisualHost, object sender, KeyEventArgs keyEventArgs)
		{
			// While active, keys from any host but the one the action started in are ignored; an
			// idle tool takes keys from every host.
			if (IsActive && !IsCurrentActionedSingleShapePanel(telrozoSingleShapeVisualHost))
			{
				return;
			}

			switch (keyEventArgs.Key)
			{
				case Key.Escape:
					// The first Escape cancels a running action and keeps the tool; Escape on the
					// idle tool deselects it.
					if (IsActive)
					{
						Reset();
						break;
					}
					TelrozoViewViewModelBase.DrawingToolsController.CurrentActiveDrawingToolKind = TelrozoDrawingToolKind.NullAction;
					break;
			}
		}

		internal virtual void HandleOnPreviewKeyUpEventInCurrentActionedSingleShapePanel(TelrozoSingleShapeVisualHost telrozoSingleShapeVisualHost, object sender, KeyEventArgs keyEventArgs)
		{
		}

		/// <summary>
		/// False whenever the tool is inactive, so a stale host never matches.
		/// </summary>
		internal bool IsCurrentActionedSingleShapePanel(TelrozoSingleShapeVisualHost telrozoSingleShapeVisualHost) => IsActive && telrozoSingleShapeVisualHost != null && telrozoSingleShapeVisualHost.Equals(CurrentActionedTelrozoSingleShapeVisualHost);

		internal virtual void OnMouseLeftButtonDown(TelrozoSingleShapeVisualHost telrozoSingleShapeVisualHost, MouseButtonEventArgs mouseButtonEventArgs)
		{
		}

		internal virtual void OnMouseLeftButtonUp(TelrozoSingleShapeVisualHost telrozoSingleShapeVisualHost, MouseButtonEventArgs e)
		{
		}

		internal virtual void OnMouseMove(TelrozoSingleShapeVisualHost telrozoSingleShapeVisualHost, MouseEventArgs e)
		{
			var currentMousePosition = e.GetPosition(telrozoSingleShapeVisualHost);
			HitTestAndHighlightingNew(telrozoSingleShapeVisualHost, currentMousePosition);
			e.Handled = true;
		}

		internal virtual void OnMouseRightButtonDown(TelrozoSingleShapeVisualHost telrozoSingleShapeVisualHost, MouseButtonEventArgs e)
		{
		}

		internal virtual void OnMouseRightButtonUp(TelrozoSingleShapeVisualHost telrozoSingleShapeVisualHost, MouseButtonEventArgs e)
		{
		}

		internal virtual void RefreshDrawingTargets()
		{
			// The default refresh only cancels any running action.
			Reset();
		}

		internal virtual void Reset()
		{
			IsActive = false;
			CurrentActionedTelrozoSingleShapeVisualHost = null;
			TelrozoViewViewModelBase.NotificationHeaderMessage = null;
			TelrozoViewViewModelBase.NotificationDescriptionMessage = null;
		}

		 internal virtual void CreateContextMenu(ActiproSoftware.Windows.Controls.Ribbon.Controls.ContextMenu contextMenu, DrawingVisualBase drawingVisualBase)
        {
        }

		protected HitTestResultBehavior CustomHitTestResultCallback(HitTestResult result)
		{
			var intersectionDetail = ((GeometryHitTestResult)result).IntersectionDetail;
			// Any other detail stops the whole walk, not only this visual, so later visuals are
			// not collected.
			if (intersectionDetail is IntersectionDetail.FullyInside or IntersectionDetail.FullyContains or IntersectionDetail.Intersects)
			{
				CustomHitTestResultList.Add(result.VisualHit);
				return HitTestResultBehavior.Continue;
			}
			return HitTestResultBehavior.Stop;
		}

		/// <summary>
		/// Returns the best hit test result.
		/// the method cancels the hit testing when a marking or similar is found, in order to jump over the stitch lines and important target lines.
		/// Stitching is freehand drawn, therefore can not have a unique target intersection with the predefined lines.
		/// </summary>
		/// <param name="skipDrawingVisualBase">skips owner drawing visual in case of radius hit test and overlapping.</param>
		/// <returns></returns>
		protected virtual DependencyObject GetIndividualHitTestResultObject(DrawingVisualBase skipDrawingVisualBase)
		{
			// Removing a null or absent visual changes nothing. Hits arrive topmost first, so the
			// topmost hit wins unless an OriginShapeMark is present. For example, [line,
			// OriginShapeMark] returns the mark.
			CustomHitTestResultList.Remove(skipDrawingVisualBase);
			return CustomHitTestResultList.OfType<OriginShapeMark>().FirstOrDefault() ?? CustomHitTestResultList.FirstOrDefault();
		}

		protected DrawingVisualViewModeled HitTestAndHighlightingNew(TelrozoSingleShapeVisualHost telrozoSingleShapeVisualHost, Point currentMousePosition, DrawingVisualBase skipDrawingVisual = null)
		{
			if (telrozoSingleShapeVisualHost == null)
			{
				return null;
			}

			// A fresh list per call keeps hits from the previous mouse position out of this
			// result.
			CustomHitTestResultList = new List<DependencyObject>();
			var radiusPoint = CalculateHitTestRadiusPoint();
			var ellipseGeometry = GeometryHelpers.GetEllipseGeometry(currentMousePosition, radiusPoint, true);
			var parameters = new GeometryHitTestParameters(ellipseGeometry);

			VisualTreeHelper.HitTest(telrozoSingleShapeVisualHost, MyHitTestFilter, CustomHitTestResultCallback, parameters);

			var result = GetIndividualHitTestResultObject(skipDrawingVisual);

			// Also true for a null result, so hovering over nothing clears the previous highlight
			// and tooltip.
			if (result is not IHitTest)
			{
				telrozoSingleShapeVisualHost.ResetHighLightingAndTooltip();
				return null;
			}

			// An IHitTest object that is not a DrawingVisualBase returns null without clearing the
			// current highlight.
			if (result is not DrawingVisualBase drawingVisualBase)
			{
				return null;
			}

			// Moving within the same visual keeps its highlight and tooltip instead of redrawing
			// them on every move.
			if (telrozoSingleShapeVisualHost.DrawingVisualUnderMouse == drawingVisualBase)
			{
				return drawingVisualBase as DrawingVisualViewModeled;
			}

			// before changing the target to another one:
			telrozoSingleShapeVisualHost.ResetHighLightingAndTooltip();

			// draws a tooltip text on the mouse pointer
			if (!drawingVisualBase.DrawingVisualState.IsDrawingEcho)
			{
				drawingVisualBase.InitScreenTip(telrozoSingleShapeVisualHost.DrawingVisualToolTip);
				telrozoSingleShapeVisualHost.DrawingVisualToolTip.IsOpen = true;
			}

			// The pointer tool may highlight any visual; other tools only visuals flagged
			// IsTarget. StitchRasterContours is never selected, though its tooltip was already
			// opened.
			if (this is PointerDrawingTool || drawingVisualBase.DrawingVisualState.IsTarget)
			{
				if (drawingVisualBase is StitchRasterContours)
				{
					return null;
				}

				telrozoSingleShapeVisualHost.DrawingVisualUnderMouse = drawingVisualBase;
				drawingVisualBase.DrawingVisualState.IsMouseOver = true;
				return drawingVisualBase as DrawingVisualViewModeled;
			}

			// A non-target under a non-pointer tool gets a tooltip but no highlight.
			return null;
		}

		/// <summary>
		/// 1. Adjustment of kind of physical radius hit test, in order to enable click (hit test) also out of the drawing visual, a little bit around (3 pixel).
		/// 2. Adjustment for various zoom scaling.
		/// </summary>
		/// <returns></returns>
		private Point CalculateHitTestRadiusPoint()
		{
			// With ZoomValue 2 each radius is 3 / 2 = 1.5, so the pick area keeps the same screen
			// size when ZoomValue follows the render scale.
			var radiusX = HitTestRange.Width / ZoomValue;
			var radiusY = HitTestRange.Height / ZoomValue;
			return new Point(radiusX, radiusY);
		}

		private HitTestFilterBehavior MyHitTestFilter(DependencyObject dependencyObject)
		{
			// Visuals that are not IHitTest are skipped, but their children are still tested.
			if (dependencyObject is not IHitTest)
			{
				return HitTestFilterBehavior.ContinueSkipSelf;
			}

			if (dependencyObject is DrawingVisualBase)
			{
				// A DrawingVisualBase is tested itself but its children are not, so a composite
				// visual is reported once.
				return HitTestFilterBehavior.ContinueSkipChildren;
			}

			// now IsHitTestVisible true, then every dependency object with known interface
			return HitTestFilterBehavior.Continue;
		}
	}
}

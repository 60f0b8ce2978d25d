/*
 * Reduces a foreground view mode, which can name a front or rear side, to the general view mode
 * type that ViewModeParameterCombination uses for its background and middle-horizontal layers.
 * Callers can then compare a foreground setting using the same values as the other layers. The
 * method is pure and keeps no state.
 */
using System;

namespace Lanvemex.Components.Data.Vectors
{
	public static class ViewModeHelper
	{
		/// <summary>
		/// Front and rear variants of one foreground collapse to a single general mode. For
		/// example, YarnColorsRear becomes YarnColors, and both ReclaimingFront and ReclaimingRear
		/// become Reclaiming. Every single value maps to the general mode with the same name. A
		/// foreground value that is not listed throws, so each new foreground member needs a case here.
		/// </summary>
		public static ViewModeParameter GetViewModeParameter(ViewModeForegroundParameter foregroundParameter)
		{
			// The mapping is many to one, so the result cannot tell whether a front or rear
			// variant came in.
			switch (foregroundParameter)
			{
				// None maps to None, so an empty foreground gives a value instead of an exception.
				case ViewModeForegroundParameter.None:
					return ViewModeParameter.None;

				case ViewModeForegroundParameter.YarnColorsFront:
				case ViewModeForegroundParameter.YarnColorsRear:
					return ViewModeParameter.YarnColors;

				case ViewModeForegroundParameter.YarnMainColorsFront:
				case ViewModeForegroundParameter.YarnMainColorsRear:
					return ViewModeParameter.YarnMainColors;

				// KnittingElementColors has no side variants and passes through unchanged.
				case ViewModeForegroundParameter.KnittingElementColors:
					return ViewModeParameter.KnittingElementColors;

				case ViewModeForegroundParameter.StitchLengthColorsNeedleFront:
				case ViewModeForegroundParameter.StitchLengthColorsNeedleRear:
					return ViewModeParameter.StitchLengthColorsNeedle;

				case ViewModeForegroundParameter.StitchLengthColorsControlFront:
				case ViewModeForegroundParameter.StitchLengthColorsControlRear:
					return ViewModeParameter.StitchLengthColorsControl;

				case ViewModeForegroundParameter.StitchLengthColorsNeedleControlFront:
				case ViewModeForegroundParameter.StitchLengthColorsNeedleControlRear:
					return ViewModeParameter.StitchLengthColorsNeedleControl;

				// The second stitch-length modes map to their own Second members and never merge
				// with the first stitch-length modes handled above.
				case ViewModeForegroundParameter.StitchLengthSecondColorsNeedleFront:
				case ViewModeForegroundParameter.StitchLengthSecondColorsNeedleRear:
					return ViewModeParameter.StitchLengthSecondColorsNeedle;

				case ViewModeForegroundParameter.StitchLengthSecondColorsControlFront:
				case ViewModeForegroundParameter.StitchLengthSecondColorsControlRear:
					return ViewModeParameter.StitchLengthSecondColorsControl;

				case ViewModeForegroundParameter.StitchLengthSecondColorsNeedleControlFront:
				case ViewModeForegroundParameter.StitchLengthSecondColorsNeedleControlRear:
					return ViewModeParameter.StitchLengthSecondColorsNeedleControl;

				case ViewModeForegroundParameter.ReclaimingFront:
				case ViewModeForegroundParameter.ReclaimingRear:
					return ViewModeParameter.Reclaiming;

				// Main and auxiliary take-down stay separate general modes; they are not treated
				// as sides.
				case ViewModeForegroundParameter.TakeDownMain:
					return ViewModeParameter.TakeDownMain;

				case ViewModeForegroundParameter.TakeDownAuxiliary:
					return ViewModeParameter.TakeDownAuxiliary;

				case ViewModeForegroundParameter.CarriageSpeed:
					return ViewModeParameter.CarriageSpeed;

				case ViewModeForegroundParameter.RackingCorrection:
					return ViewModeParameter.RackingCorrection;

				case ViewModeForegroundParameter.YarnCarrierCorrection:
					return ViewModeParameter.YarnCarrierCorrection;

				case ViewModeForegroundParameter.YarnCarrierStaggering:
					return ViewModeParameter.YarnCarrierStaggering;

				case ViewModeForegroundParameter.PlattingOffset:
					return ViewModeParameter.PlattingOffset;

				case ViewModeForegroundParameter.Cycles:
					return ViewModeParameter.Cycles;

				case ViewModeForegroundParameter.SintralPrint:
					return ViewModeParameter.SintralPrint;

				case ViewModeForegroundParameter.YcPreset:
					return ViewModeParameter.YcPreset;

				case ViewModeForegroundParameter.CarriageDirection:
					return ViewModeParameter.CarriageDirection;

				case ViewModeForegroundParameter.Stroke:
					return ViewModeParameter.Stroke;

				case ViewModeForegroundParameter.KnittingSystem:
					return ViewModeParameter.KnittingSystem;

				case ViewModeForegroundParameter.HoldDownFront:
				case ViewModeForegroundParameter.HoldDownRear:
					return ViewModeParameter.HoldDown;

				// TakeDownMainOpen keeps its own general mode rather than folding into
				// TakeDownMain.
				case ViewModeForegroundParameter.TakeDownMainOpen:
					return ViewModeParameter.TakeDownMainOpen;

				case ViewModeForegroundParameter.Comb:
					return ViewModeParameter.Comb;

				case ViewModeForegroundParameter.SintralFunction:
					return ViewModeParameter.SintralFunction;

				// The two racking-rear entries stay separate general modes, one for the type and
				// one for the value.
				case ViewModeForegroundParameter.RackingRearType:
					return ViewModeParameter.RackingRearType;

				case ViewModeForegroundParameter.RackingRearValue:
					return ViewModeParameter.RackingRearValue;

				// This is reached by any value with no case, including an integer cast to the enum
				// that names no member. The exception carries no parameter name.
				default:
					throw new ArgumentOutOfRangeException();
			}
		}
	}
}

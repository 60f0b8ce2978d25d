/*
 * Enumerates the tools of a drawing view: twenty-three distinct kinds numbered from 0, followed by
 * alias names that reuse those values, so several names stand for one tool.
 */
namespace Lanvemex.Components.UI.ITelrozoViews.DrawingTools
{
	/// <summary>
	/// The values are implicit and sequential, so Pointer is 0 and CombineFabricPieces is 22.
	/// Inserting a member after Eraser, for example, would move NewHorizontalDimension from 2 to 3
	/// and shift every later value, which matters wherever the numbers are stored.
	/// </summary>
	public enum TelrozoDrawingToolKind
	{
		Pointer,
		Eraser,

		/// <summary>
		/// Dimension tools, 2 to 5: plain and control variants, each horizontal and vertical.
		/// </summary>
		NewHorizontalDimension,
		NewVerticalDimension,
		NewHorizontalControlDimension,
		NewVerticalControlDimension,

		/// <summary>
		/// Point and symmetry tools, values 6 to 11.
		/// </summary>
		NewSymmetricalShapeLinePoint,
		NewAsymmetricalShapeLinePoint,
		NewSymmetricalShapeMarkPoint,
		NewAsymmetricalShapeMarkPoint,
		RemoveSymmetry,
		MakeSymmetrical,

		MirrorPointsVerticalOnOriginPointAxis,
		MirrorPointsHorizontalOnAnyPointAxis,
		MirrorPointsVerticalOnAnyPointAxis,

		JoinPointsHorizontal,
		JoinPointsVertical,
		RemoveJoinOfPoints,

		CopyDimension,
		CopyProperties,

		Text,

		NewKnittingRange,
		CombineFabricPieces,

		// The names the grading view's drawing tools and commands use for the kinds above.
		None = Pointer,
		/// <summary>
		/// Aliases are set by name, so they follow their target if values shift. A switch cannot
		/// hold case labels for both an alias and its target, because they are the same constant,
		/// and ToString on a shared value may give any of its names.
		/// </summary>
		Selection = Pointer,
		NullAction = Pointer,
		Default = Pointer,
		StandardHorizontalDimension = NewHorizontalDimension,
		HorizontalDimension = NewHorizontalDimension,
		NewGradingDimensionHorizontal = NewHorizontalDimension,
		StandardVerticalDimension = NewVerticalDimension,
		VerticalDimension = NewVerticalDimension,
		NewGradingDimensionVertical = NewVerticalDimension,
		ExtendedHorizontalDimension = NewHorizontalControlDimension,
		HorizontalControlDimension = NewHorizontalControlDimension,
		NewControlDimensionHorizontal = NewHorizontalControlDimension,
		ExtendedVerticalDimension = NewVerticalControlDimension,
		VerticalControlDimension = NewVerticalControlDimension,
		VerticalControllDimension = NewVerticalControlDimension,
		NewControlDimensionVertical = NewVerticalControlDimension,
		PlacePointInsertedShapeInsideFabric = NewSymmetricalShapeLinePoint,
		SymmetricalEndPoint = NewSymmetricalShapeLinePoint,
		NewShapeLineEndSymmetrical = NewSymmetricalShapeLinePoint,
		PlacePointInsertedShapeOutsideFabric = NewAsymmetricalShapeLinePoint,
		AsymmetricalEndPoint = NewAsymmetricalShapeLinePoint,
		NewShapeLineEndAsymmetrical = NewAsymmetricalShapeLinePoint,
		PlaceShapeMarkInsertedShapeInsideFabric = NewSymmetricalShapeMarkPoint,
		SymmetricalMarkPoint = NewSymmetricalShapeMarkPoint,
		PlaceShapeMarkInsertedShapeOutsideFabric = NewAsymmetricalShapeMarkPoint,
		AsymmetricalMarkPoint = NewAsymmetricalShapeMarkPoint,
		/// <summary>
		/// ShapeMarkPoint maps to the asymmetrical mark tool, 9, not to the symmetrical one.
		/// </summary>
		ShapeMarkPoint = NewAsymmetricalShapeMarkPoint,
		RemoveSymmetryOfShape = RemoveSymmetry,
		MakeAsymmetricalTool = RemoveSymmetry,
		MakeSymmetricalTool = MakeSymmetrical,
		MirrorPointSymmetricalVertical = MirrorPointsVerticalOnOriginPointAxis,
		MakeTwoPointSymmetricalTool = MirrorPointsVerticalOnOriginPointAxis,
		MakeZweiPointsSymmetricalTool = MirrorPointsVerticalOnOriginPointAxis,
		MirrorPointHorizontal = MirrorPointsHorizontalOnAnyPointAxis,
		MakeTwoPointsHorizontalSymmytricalOnPointAxis = MirrorPointsHorizontalOnAnyPointAxis,
		MirrorPointVertical = MirrorPointsVerticalOnAnyPointAxis,
		MakeTwoPointsVerticalSymmytricalOnPointAxis = MirrorPointsVerticalOnAnyPointAxis,
		JoinOfPointsHorizontal = JoinPointsHorizontal,
		FixPointsHorizontal = JoinPointsHorizontal,
		JoinOfPointsVertical = JoinPointsVertical,
		FixPointsVertical = JoinPointsVertical,
		RemoveFixOfPoints = RemoveJoinOfPoints,
		CopyGradingDimension = CopyDimension,
		CopyValuesFromSelectedShapeControlPoints = CopyDimension,
		CopyPropertiesFromTo = CopyProperties,
		NewKnittingRangePresenter = NewKnittingRange,
		CombineMorphPiecesAsDuo = CombineFabricPieces
	}
}

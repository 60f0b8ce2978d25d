namespace Lanvemex.Components.UI.ITelrozoViews.DrawingTools
{
	/// <summary>
	/// Kinds of drawing tools in the grading view; Text has no matching command in the view.
	/// </summary>
	public enum TelrozoDrawingToolKind
	{
		Pointer,
		Eraser,

		NewHorizontalDimension,
		NewVerticalDimension,
		NewHorizontalControlDimension,
		NewVerticalControlDimension,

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
		CombineFabricPieces
	}
}

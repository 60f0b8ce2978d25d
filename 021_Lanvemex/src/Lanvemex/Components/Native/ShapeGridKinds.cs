using System;

namespace Lanvemex.Components.Native
{
	/// <summary>
	/// The borders of a shape grid cell that a shape line runs along; a cell can hold several, so
	/// the values are bits. Their order is that of the symbol ids the shape manager writes into
	/// the pattern (bottom 1, left 2, top 3, right 4).
	/// </summary>
	[Flags]
	internal enum ShapeBorderPosition
	{
		NoBorder = 0,
		BottomBorder = 1,
		LeftBorder = 2,
		TopBorder = 4,
		RightBorder = 8
	}

	/// <summary>
	/// The direction in which the shape form tool walks round a shape.
	/// </summary>
	internal enum ShapeFormToolType
	{
		None,
		Clockwise,
		CounterClockwise
	}

	/// <summary>
	/// What a shape grid cell is part of: a shape's border or a shape's closing border; bits, as a
	/// cell can be both.
	/// </summary>
	[Flags]
	internal enum ShapeElementKind
	{
		Shape = 1,
		ShapeEnd = 2,
		All = Shape | ShapeEnd
	}

	/// <summary>
	/// The kind of shape the shape manager forms; the manager only keeps it.
	/// </summary>
	internal enum ShapeFormKind
	{
	}
}

using Lanvemex.Components.Data;

namespace Lanvemex.Components.Native
{
	/// <summary>
	/// A cell of a shape line in the two-dimensional pattern: the key of its line, its cell id,
	/// and the place in the dim grid that the shape manager gives it.
	/// </summary>
	internal sealed class PatternShape2dCell
	{
		public Key16 DimKey { get; set; }

		public PatternShapeCellId CellId { get; set; }

		/// <summary>
		/// The dim grid position the cell stands at, null while it stands at none.
		/// </summary>
		public Position<int>? DimGridLocation { get; private set; }

		public void SetDimGridLocation(Position<int> location)
		{
			DimGridLocation = location;
		}

		/// <summary>
		/// Removes the cell's relation to the given dim grid position.
		/// </summary>
		public void DeleteShapeRelations(Position<int> location)
		{
			if (DimGridLocation == location)
			{
				DimGridLocation = null;
			}
		}
	}

	/// <summary>
	/// The id of a shape cell: the type of the shape it belongs to.
	/// </summary>
	internal struct PatternShapeCellId
	{
		public ushort ShapeType;
	}

	/// <summary>
	/// The line keys a shape marking holds at one place, one for each border.
	/// </summary>
	internal struct PatternShapeMarkingRw2dLow
	{
		public ushort bottomKey;

		public ushort leftKey;

		public ushort topKey;

		public ushort rightKey;
	}

	/// <summary>
	/// The settings of a shape marking query: whether border lines are merged.
	/// </summary>
	internal sealed class ShapeFormIndexRw
	{
		public bool MergeBorderLines { get; set; }
	}
}

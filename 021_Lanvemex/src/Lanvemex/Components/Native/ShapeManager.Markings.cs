namespace Lanvemex.Components.Native
{
	internal sealed partial class ShapeManager
	{
		/// <summary>
		/// Removes the given kinds from the cells of the box from first to last; a cell left with
		/// no kind is emptied, borders and line keys too. Without a grid there is nothing to remove.
		/// </summary>
		private void DeleteShapeMarkings(ShapeElementKind kinds)
		{
			if (elements == null)
			{
				return;
			}
			for (int y = System.Math.Max(0, first.Y); y <= last.Y && y < patternHeight; y++)
			{
				for (int x = System.Math.Max(0, first.X); x <= last.X && x < patternWidth; x++)
				{
					elements[y][x].shapeType &= ~kinds;
					if (elements[y][x].shapeType == 0)
					{
						elements[y][x] = default(ShapeGridElement);
					}
				}
			}
		}
	}
}

/*
 * Stub IMoveableItem: moving does nothing, and only the direction and rotation values assigned to
 * it are kept.
 */
using System.Windows;
using Lanvemex.Components.Business;
using Lanvemex.Components.UI.TelrozoViews.Common.Interfaces;

namespace Lanvemex.Components.UI.TelrozoViews.Common.PureImplementations
{
	internal class MoveableItem : IMoveableItem
	{
		public void MoveAbsoluteTo(Point newPosition)
		{
		}

		public FixedDirectionType MovingFixedDirectionType { get; set; }
		/// <summary>
		/// True only for the Diagonal direction type.
		/// </summary>
		public bool IsMovingFixed => MovingFixedDirectionType == FixedDirectionType.Diagonal;

		public int RotationAngle { get; set; }
	}
}

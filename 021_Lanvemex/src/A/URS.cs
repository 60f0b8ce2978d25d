using System.Windows;
using Lanvemex.Components.ViewModelFactory;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: URS.J(mark) is mark.AbsolutePositionInCm: SingleShapeBusiness.ShapeUpdate.cs, resetting
	/// positions, sets a mark's new target X and Y (OGE, UGE) from this point after InitBasePosition
	/// (NUE) has cleared the target, so the point read is the mark's absolute position, not its target.
	/// </summary>
	internal static class URS
	{
		public static Point J(ITableItemShapeMarkViewModel mark)
		{
			return mark.AbsolutePositionInCm;
		}
	}
}

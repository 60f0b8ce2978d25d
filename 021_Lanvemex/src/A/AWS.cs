using Lanvemex.Components.Business.Extensions;
using Lanvemex.Components.Data;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: AWS.J(position, angle) is
	/// PositionInfoBaseExtension.RotateShapePointAroundOrigin(position, angle): SingleShapeBusiness.cs turns each
	/// line's target back by the rotation (-rotation) before the mirror step and forward by it
	/// afterwards ("Positions are turned back by the rotation before the mirror step and forward by it
	/// afterwards").
	/// </summary>
	internal static class AWS
	{
		public static Position<double> J(Position<double> position, int angle)
		{
			return PositionInfoBaseExtension.RotateShapePointAroundOrigin(position, angle);
		}
	}
}

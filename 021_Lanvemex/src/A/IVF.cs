using Lanvemex.Components.Business.Extensions;
using Lanvemex.Components.Data;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: IVF.J(position, rotationAngle) is
	/// PositionInfoBaseExtension.GetAngledDistanceToHorizontalAxis: the vertical partner of XCF
	/// ("horizontal ? XCF.J(...) : IVF.J(...)", SingleShapeBusiness.GradingPointMoves.cs), with the same target position and rotation
	/// angle.
	/// </summary>
	internal static class IVF
	{
		public static double J(Position<double> position, int rotationAngle)
		{
			return PositionInfoBaseExtension.GetAngledDistanceToHorizontalAxis(position, rotationAngle);
		}
	}
}

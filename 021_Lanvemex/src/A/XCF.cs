using Lanvemex.Components.Business.Extensions;
using Lanvemex.Components.Data;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: XCF.J(position, rotationAngle) is
	/// PositionInfoBaseExtension.GetAngledDistanceToVerticalAxis: its calls pass a target position and
	/// the fabric piece's rotation angle (TRE) and take a double, the horizontal one where IVF gives
	/// the vertical one ("horizontal ? XCF.J(...) : IVF.J(...)", SingleShapeBusiness.GradingPointMoves.cs).
	/// </summary>
	internal static class XCF
	{
		public static double J(Position<double> position, int rotationAngle)
		{
			return PositionInfoBaseExtension.GetAngledDistanceToVerticalAxis(position, rotationAngle);
		}
	}
}

using Lanvemex.Components.ViewModelFactory;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: YNS.J(curve, percent) sets curve.PercentualBindOffWidth: SingleShapeBusiness.ShapeUpdate.cs
	/// stores the sub line's share of the main line's length, scaled by a fixed factor, where the width
	/// is not fixed in stitches (TNS).
	/// </summary>
	internal static class YNS
	{
		public static void J(ICurveParameterRefViewModel curve, double percent)
		{
			curve.PercentualBindOffWidth = percent;
		}
	}
}

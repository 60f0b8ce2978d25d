using Lanvemex.Components.ViewModelFactory;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: TNS.J(curve) is curve.IsFixedBindOffWidthInStitches: SingleShapeBusiness.ShapeUpdate.cs sets
	/// the bind-off width in stitches (RNS) where it holds, else as a percentage of the line (YNS).
	/// </summary>
	internal static class TNS
	{
		public static bool J(ICurveParameterRefViewModel curve)
		{
			return curve.IsFixedBindOffWidthInStitches;
		}
	}
}

using Lanvemex.Components.Business;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: QQF.J(defaults) is defaults.RotationAngle: the rotation SingleShapeBusiness.cs gives
	/// a new base element (SUE), which takes no rotation argument of its own.
	/// </summary>
	internal static class QQF
	{
		public static int J(IShapeElementDefaults defaults)
		{
			return defaults.RotationAngle;
		}
	}
}

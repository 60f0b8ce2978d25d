using Lanvemex.Components.Data.PatternData.Tables;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: LKE.J(dependency, orientation) sets dependency.Orientation: the
	/// template 73, the readable copy of the pooled template 77, sets the dependency's Orientation at
	/// the same step.
	/// </summary>
	internal static class LKE
	{
		public static void J(IGradingPointDependencyRef dependency, GradingPointDependencyOrientation orientation)
		{
			dependency.Orientation = orientation;
		}
	}
}

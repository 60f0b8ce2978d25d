using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData.Tables;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: IKE.J(dependency, key) sets dependency.KindPositionGradingPoint:
	/// the template 73, the readable copy of the pooled template 77, names the dependency's grading
	/// point with the same key (GradingPointNameId); the tree keeps a dependency's grading point in
	/// KindPositionGradingPoint, a key that may be missing, as the call gives it.
	/// </summary>
	internal static class IKE
	{
		public static void J(IGradingPointDependencyRef dependency, Key16? key)
		{
			dependency.KindPositionGradingPoint = key;
		}
	}
}

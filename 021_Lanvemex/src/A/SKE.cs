using Lanvemex.Components.Data.PatternData.Tables;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: SKE.J(gradingPoint, dependency) is item.AddDependency(dependency):
	/// the template 73, the readable copy of the pooled template 77, adds the dependency to its point
	/// (Add) at the same step.
	/// </summary>
	internal static class SKE
	{
		public static void J(ITableItemRefGradingPoint item, IGradingPointDependencyRef dependency)
		{
			item.AddDependency(dependency);
		}
	}
}

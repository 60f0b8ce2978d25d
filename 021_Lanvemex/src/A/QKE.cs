using Lanvemex.Components.Data.PatternData.Tables;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: QKE.J(gradingPoint, kind) is item.CreateDependency(kind): the
	/// template 73, the readable copy of the pooled template 77, creates the dependency of the kind
	/// (New(kind)) at the same step; it joins the point through SKE.
	/// </summary>
	internal static class QKE
	{
		public static IGradingPointDependencyRef J(ITableItemRefGradingPoint item, GradingPointDependendyKind kind)
		{
			return item.CreateDependency(kind);
		}
	}
}

using Lanvemex.Components.Data.PatternData.Tables;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: QME.J(source, target) is source.CopyTo(target): SingleShapeBusiness.cs copies the
	/// grading properties' default line values (FME) into a new element's own (GQX).
	/// </summary>
	internal static class QME
	{
		public static void J(IDefaultShapeLineValues source, IDefaultShapeLineValues target)
		{
			source.CopyTo(target);
		}
	}
}

using Lanvemex.Components.Business.Extensions;
using Lanvemex.Components.Data.PatternData.Tables;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: JNS.J(item) is item.PreResetForUpdateCalculation(): SingleShapeBusiness.ShapeUpdate.cs, when
	/// the shape is refreshed before its update, records each line's and mark's target as the start of
	/// the new calculation.
	/// </summary>
	internal static class JNS
	{
		public static void J(ITableItemRefPositionInfoBase item)
		{
			item.PreResetForUpdateCalculation();
		}
	}
}

using Lanvemex.Components.Data.PatternData.Tables;
using Lanvemex.Components.ViewModelFactory;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: RHF.J(source, tableRefShapeLineItem) is
	/// source.GetShapeLineItemViewModel(tableRefShapeLineItem). Its call (SingleShapeBusiness.DependentGradingPoints.cs) passes an
	/// ISingleShapeViewModel and take an ITableItemShapeLineViewModel; no other member of that type
	/// fits every call's argument and result types.
	/// </summary>
	internal static class RHF
	{
		public static ITableItemShapeLineViewModel J(ISingleShapeViewModel source, ITableItemRefShapeLine tableRefShapeLineItem)
		{
			return source.GetShapeLineItemViewModel(tableRefShapeLineItem);
		}
	}
}

using Lanvemex.Components.Data.PatternData.Tables;
using Lanvemex.Components.ViewModelFactory;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: HVE.J(source) is source.DataItem. Its 26 calls (SingleShapeBusiness.DependentGradingPoints.cs,
	/// SingleShapeBusiness.ShapeUpdate.cs, SingleShapeBusiness.cs, ...) pass an ITableItemShapeLineViewModel and take an ITableItemRefShapeLine;
	/// no other member of that type fits every call's argument and result types.
	/// </summary>
	internal static class HVE
	{
		public static ITableItemRefShapeLine J(ITableItemRefPositionInfoBaseViewModel<ITableItemRefShapeLine> source)
		{
			return source.DataItem;
		}
	}
}

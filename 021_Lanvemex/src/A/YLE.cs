using Lanvemex.Components.Data.PatternData.Tables;
using Lanvemex.Components.ViewModelFactory;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: YLE.J(source) is source.DataItem. Its 8 calls (SingleShapeBusiness.ShapeUpdate.cs) pass an
	/// object and take an ITableItemRefShapeMark; no other member of that type fits every call's
	/// argument and result types.
	/// </summary>
	internal static class YLE
	{
		public static ITableItemRefShapeMark J(ITableItemRefPositionInfoBaseViewModel<ITableItemRefShapeMark> source)
		{
			return source.DataItem;
		}
	}
}

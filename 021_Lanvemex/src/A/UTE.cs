using Lanvemex.Components.ViewModelFactory;
using System.Collections.Generic;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: UTE.J(source) is source.GetEnumerator(). Its 4 calls (SingleShapeBusiness.GradingPointMoves.cs,
	/// SingleShapeBusiness.ShapeUpdate.cs) pass a ReadOnlyObservableCollection<ITableItemGradingPointViewModel> and take an
	/// IEnumerator<ITableItemGradingPointViewModel>; no other member of that type fits every call's
	/// argument and result types.
	/// </summary>
	internal static class UTE
	{
		public static IEnumerator<ITableItemGradingPointViewModel> J(IEnumerable<ITableItemGradingPointViewModel> source)
		{
			return source.GetEnumerator();
		}
	}
}

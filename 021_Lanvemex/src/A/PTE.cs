using Lanvemex.Components.ViewModelFactory;
using System.Collections.Generic;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: PTE.J(source) is source.GetEnumerator(). Its 2 calls (SingleShapeBusiness.GradingPointMoves.cs)
	/// pass an IList<ITableItemGradingPointViewModel> and take an
	/// IEnumerator<ITableItemGradingPointViewModel>; no other member of that type fits every call's
	/// argument and result types.
	/// </summary>
	internal static class PTE
	{
		public static IEnumerator<ITableItemGradingPointViewModel> J(IEnumerable<ITableItemGradingPointViewModel> source)
		{
			return source.GetEnumerator();
		}
	}
}

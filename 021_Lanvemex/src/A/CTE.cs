using Lanvemex.Components.ViewModelFactory;
using System.Collections.Generic;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: CTE.J(source) is source.Current. Its 6 calls (SingleShapeBusiness.GradingPointMoves.cs, SingleShapeBusiness.ShapeUpdate.cs)
	/// pass an IEnumerator<ITableItemGradingPointViewModel> and take an
	/// ITableItemGradingPointViewModel; no other member of that type fits every call's argument and
	/// result types.
	/// </summary>
	internal static class CTE
	{
		public static ITableItemGradingPointViewModel J(IEnumerator<ITableItemGradingPointViewModel> source)
		{
			return source.Current;
		}
	}
}

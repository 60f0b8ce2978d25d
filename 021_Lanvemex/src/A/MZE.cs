using Lanvemex.Components.ViewModelFactory;
using System.Collections.Generic;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: MZE.J(source) is source.GetEnumerator(). Its 4 calls (SingleShapeBusiness.GradingPointMoves.cs,
	/// SingleShapeBusiness.ShapeUpdate.cs, SingleShapeBusiness.cs) pass a List<ITableItemGradingPointViewModel> and take a
	/// List<ITableItemGradingPointViewModel>.Enumerator; no other member of that type fits every call's
	/// argument and result types.
	/// </summary>
	internal static class MZE
	{
		public static List<ITableItemGradingPointViewModel>.Enumerator J(List<ITableItemGradingPointViewModel> source)
		{
			return source.GetEnumerator();
		}
	}
}

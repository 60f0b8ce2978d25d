using Lanvemex.Components.ViewModelFactory;
using System.Collections.Generic;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: HCF.J(groupings, grouping) is groupings.Contains(grouping):
	/// SingleShapeBusiness.ShapeUpdate.cs adds the grouping (WCF) only where it does not hold ("the contains check keeps the
	/// reset to the first time a grouping is seen").
	/// </summary>
	internal static class HCF
	{
		public static bool J(List<ITableItemGradingPointGroupingViewModel> groupings, ITableItemGradingPointGroupingViewModel grouping)
		{
			return groupings.Contains(grouping);
		}
	}
}

using Lanvemex.Components.ViewModelFactory;
using System.Collections.Generic;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: WCF.J(groupings, grouping) is groupings.Add(grouping): SingleShapeBusiness.ShapeUpdate.cs
	/// calls it where HCF (Contains) finds the grouping missing, so each grouping is reset once.
	/// </summary>
	internal static class WCF
	{
		public static void J(List<ITableItemGradingPointGroupingViewModel> groupings, ITableItemGradingPointGroupingViewModel grouping)
		{
			groupings.Add(grouping);
		}
	}
}

using Lanvemex.Components.ViewModelFactory;
using System.Collections.Generic;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: PCF.J() is new List<ITableItemGradingPointGroupingViewModel>():
	/// SingleShapeBusiness.ShapeUpdate.cs starts the list of groupings it has seen with it (HCF asks it, WCF adds to it).
	/// </summary>
	internal static class PCF
	{
		public static List<ITableItemGradingPointGroupingViewModel> J()
		{
			return new List<ITableItemGradingPointGroupingViewModel>();
		}
	}
}

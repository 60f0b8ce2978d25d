using Lanvemex.Components.ViewModelFactory;
using System.Collections.Generic;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: FXS.J(list, point) is list.Contains(point): its 31 calls
	/// (SingleShapeBusiness.DependentGradingPoints.cs, SingleShapeBusiness.DependencyChanges.cs) ask whether a grading point list already holds a point before they add it
	/// ("Points in d are never added, so d acts as an exclusion list"), in conditions.
	/// </summary>
	internal static class FXS
	{
		public static bool J(ICollection<ITableItemGradingPointViewModel> list, ITableItemGradingPointViewModel point)
		{
			return list.Contains(point);
		}
	}
}

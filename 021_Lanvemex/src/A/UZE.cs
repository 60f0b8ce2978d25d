using Lanvemex.Components.ViewModelFactory;
using System.Collections.Generic;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: UZE.J(list, point) is list.Contains(point): SingleShapeBusiness.cs keeps a
	/// dimensioning where the list holds both its start and its end point.
	/// </summary>
	internal static class UZE
	{
		public static bool J(List<ITableItemGradingPointViewModel> list, ITableItemGradingPointViewModel point)
		{
			return list.Contains(point);
		}
	}
}

using System;
using System.Collections.Generic;
using Lanvemex.Components.ViewModelFactory;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: IXS.J(handled, key) is handled.Contains(key): SingleShapeBusiness.GradingPointMoves.cs skips a
	/// point whose (point, direction) key (QXS) is in the set of handled points, as SingleShapeBusiness.DependencyChanges.cs calls
	/// Contains on the same set.
	/// </summary>
	internal static class IXS
	{
		public static bool J(ICollection<Tuple<ITableItemGradingPointViewModel, bool>> handled, Tuple<ITableItemGradingPointViewModel, bool> key)
		{
			return handled.Contains(key);
		}
	}
}

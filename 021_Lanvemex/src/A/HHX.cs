using Lanvemex.Components.ViewModelFactory;
using System.Collections.Generic;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: HHX.J(source) is source.Current. Its 8 calls (SingleShapeBusiness.ShapeUpdate.cs, SingleShapeBusiness.cs,
	/// SingleShapeBusiness.KnittingRangePass.cs) pass an IEnumerator<ITableItemShapeLineViewModel> and take an
	/// ITableItemShapeLineViewModel; no other member of that type fits every call's argument and result
	/// types.
	/// </summary>
	internal static class HHX
	{
		public static ITableItemShapeLineViewModel J(IEnumerator<ITableItemShapeLineViewModel> source)
		{
			return source.Current;
		}
	}
}

using Lanvemex.Components.ViewModelFactory;
using System.Collections.Generic;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: CHX.J(source) is source.GetEnumerator(). Its 6 calls (SingleShapeBusiness.ShapeUpdate.cs,
	/// SingleShapeBusiness.cs, SingleShapeBusiness.KnittingRangePass.cs) pass an IEnumerable<ITableItemShapeLineViewModel> and take an
	/// IEnumerator<ITableItemShapeLineViewModel>; no other member of that type fits every call's
	/// argument and result types.
	/// </summary>
	internal static class CHX
	{
		public static IEnumerator<ITableItemShapeLineViewModel> J(IEnumerable<ITableItemShapeLineViewModel> source)
		{
			return source.GetEnumerator();
		}
	}
}

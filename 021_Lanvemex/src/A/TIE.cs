using Lanvemex.Components.ViewModelFactory;
using System.Collections.Generic;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: TIE.J(source) is source.GetEnumerator(). Its 2 calls (SingleShapeBusiness.ShapeUpdate.cs,
	/// SingleShapeBusiness.cs) pass an object and take an IEnumerator<ITableItemDimensioningViewModel>; no other member
	/// of that type fits every call's argument and result types.
	/// </summary>
	internal static class TIE
	{
		public static IEnumerator<ITableItemDimensioningViewModel> J(IEnumerable<ITableItemDimensioningViewModel> source)
		{
			return source.GetEnumerator();
		}
	}
}

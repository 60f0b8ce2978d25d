using Lanvemex.Components.ViewModelFactory;
using System.Collections.Generic;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: RIE.J(source) is source.Current. Its 2 calls (SingleShapeBusiness.ShapeUpdate.cs, SingleShapeBusiness.cs)
	/// pass an IEnumerator<ITableItemDimensioningViewModel> and take an
	/// ITableItemDimensioningViewModel; no other member of that type fits every call's argument and
	/// result types.
	/// </summary>
	internal static class RIE
	{
		public static ITableItemDimensioningViewModel J(IEnumerator<ITableItemDimensioningViewModel> source)
		{
			return source.Current;
		}
	}
}

using Lanvemex.Components.ViewModelFactory;
using System.Collections.Generic;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: XYE.J(source) is source.GetEnumerator(). Its call (SingleShapeBusiness.cs) passes
	/// an IEnumerable<ITableItemControlDimensioningViewModel> and take an
	/// IEnumerator<ITableItemControlDimensioningViewModel>; no other member of that type fits every
	/// call's argument and result types.
	/// </summary>
	internal static class XYE
	{
		public static IEnumerator<ITableItemControlDimensioningViewModel> J(IEnumerable<ITableItemControlDimensioningViewModel> source)
		{
			return source.GetEnumerator();
		}
	}
}

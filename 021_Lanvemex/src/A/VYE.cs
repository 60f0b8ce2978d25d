using Lanvemex.Components.ViewModelFactory;
using System.Collections.Generic;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: VYE.J(source) is source.Current. Its call (SingleShapeBusiness.cs) passes an
	/// IEnumerator<ITableItemControlDimensioningViewModel> and take an
	/// ITableItemControlDimensioningViewModel; no other member of that type fits every call's argument
	/// and result types.
	/// </summary>
	internal static class VYE
	{
		public static ITableItemControlDimensioningViewModel J(IEnumerator<ITableItemControlDimensioningViewModel> source)
		{
			return source.Current;
		}
	}
}

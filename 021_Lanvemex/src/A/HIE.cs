using Lanvemex.Components.ViewModelFactory;
using System.Collections.Generic;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: HIE.J(source) is source.GetEnumerator(). Its call (SingleShapeBusiness.ShapeUpdate.cs)
	/// passes a ReadOnlyObservableCollection<IGradingPointDependencyViewModel> and take an
	/// IEnumerator<IGradingPointDependencyViewModel>; no other member of that type fits every call's
	/// argument and result types.
	/// </summary>
	internal static class HIE
	{
		public static IEnumerator<IGradingPointDependencyViewModel> J(IEnumerable<IGradingPointDependencyViewModel> source)
		{
			return source.GetEnumerator();
		}
	}
}

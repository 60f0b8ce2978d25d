using Lanvemex.Components.ViewModelFactory;
using System.Collections.Generic;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: LXE.J(source) is source.Current. Its call (SingleShapeBusiness.ShapeUpdate.cs) passes an
	/// IEnumerator<IGradingPointDependencyViewModel> and take an IGradingPointDependencyViewModel; no
	/// other member of that type fits every call's argument and result types.
	/// </summary>
	internal static class LXE
	{
		public static IGradingPointDependencyViewModel J(IEnumerator<IGradingPointDependencyViewModel> source)
		{
			return source.Current;
		}
	}
}

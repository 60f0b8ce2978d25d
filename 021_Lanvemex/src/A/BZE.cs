using Lanvemex.Components.ViewModelFactory;
using System.Collections.Generic;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: BZE.J(source) is source.GetEnumerator(). Its call (SingleShapeBusiness.ShapeUpdate.cs)
	/// passes a List<IGradingPointDependencyViewModel> and take a
	/// List<IGradingPointDependencyViewModel>.Enumerator; no other member of that type fits every
	/// call's argument and result types.
	/// </summary>
	internal static class BZE
	{
		public static List<IGradingPointDependencyViewModel>.Enumerator J(List<IGradingPointDependencyViewModel> source)
		{
			return source.GetEnumerator();
		}
	}
}

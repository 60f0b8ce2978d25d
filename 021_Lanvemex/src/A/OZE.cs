using Lanvemex.Components.ViewModelFactory;
using System.Collections.Generic;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: OZE.J(ref enumerator) is enumerator.Current: SingleShapeBusiness.ShapeUpdate.cs takes the
	/// current IGradingPointDependencyViewModel of a List<IGradingPointDependencyViewModel>.Enumerator
	/// (by reference, as the obfuscator passes a struct's receiver) inside the loop its MoveNext
	/// drives.
	/// </summary>
	internal static class OZE
	{
		public static IGradingPointDependencyViewModel J(ref List<IGradingPointDependencyViewModel>.Enumerator enumerator)
		{
			return enumerator.Current;
		}
	}
}

using Lanvemex.Components.ViewModelFactory;
using System.Collections.Generic;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: KZE.J(ref enumerator) is enumerator.MoveNext(): SingleShapeBusiness.ShapeUpdate.cs loops
	/// while it holds over a List<IGradingPointDependencyViewModel>.Enumerator, which comes by
	/// reference as the obfuscator passes a struct's receiver.
	/// </summary>
	internal static class KZE
	{
		public static bool J(ref List<IGradingPointDependencyViewModel>.Enumerator enumerator)
		{
			return enumerator.MoveNext();
		}
	}
}

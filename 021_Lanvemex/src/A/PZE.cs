using Lanvemex.Components.ViewModelFactory;
using System.Collections.Generic;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: PZE.J(source) is source.Current. Its 2 calls (SingleShapeBusiness.ShapeUpdate.cs, SingleShapeBusiness.cs)
	/// pass an IEnumerator<IConcreteDimensioningViewModel> and take an IConcreteDimensioningViewModel;
	/// no other member of that type fits every call's argument and result types.
	/// </summary>
	internal static class PZE
	{
		public static IConcreteDimensioningViewModel J(IEnumerator<IConcreteDimensioningViewModel> source)
		{
			return source.Current;
		}
	}
}

using System.Collections.Generic;
using System.Collections.ObjectModel;
using Lanvemex.Components.ViewModelFactory;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: AZE.J(dimensionings) is dimensionings.GetEnumerator(): SingleShapeBusiness.cs and
	/// SingleShapeBusiness.ShapeUpdate.cs walk a dimensioning's concrete dimensionings (VZE) with it.
	/// </summary>
	internal static class AZE
	{
		public static IEnumerator<IConcreteDimensioningViewModel> J(ReadOnlyObservableCollection<IConcreteDimensioningViewModel> dimensionings)
		{
			return dimensionings.GetEnumerator();
		}
	}
}

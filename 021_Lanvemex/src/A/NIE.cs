using Lanvemex.Components.ViewModelFactory;
using System.Collections.Generic;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: NIE.J(source) is source.Current. Its 2 calls (SingleShapeBusiness.ShapeUpdate.cs,
	/// SingleShapeBusiness.KnittingRangePass.cs) pass an IEnumerator<IKnittingRangePlacementDataViewModel> and take an
	/// IKnittingRangePlacementDataViewModel; no other member of that type fits every call's argument
	/// and result types.
	/// </summary>
	internal static class NIE
	{
		public static IKnittingRangePlacementDataViewModel J(IEnumerator<IKnittingRangePlacementDataViewModel> source)
		{
			return source.Current;
		}
	}
}

using Lanvemex.Components.ViewModelFactory;
using System.Collections.Generic;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: ZIE.J(placements) is placements.GetEnumerator(): SingleShapeBusiness.ShapeUpdate.cs and
	/// SingleShapeBusiness.KnittingRangePass.cs take an IEnumerator<IKnittingRangePlacementDataViewModel> of a
	/// position's placements (VFE).
	/// </summary>
	internal static class ZIE
	{
		public static IEnumerator<IKnittingRangePlacementDataViewModel> J(IEnumerable<IKnittingRangePlacementDataViewModel> placements)
		{
			return placements.GetEnumerator();
		}
	}
}

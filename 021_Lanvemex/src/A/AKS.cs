using Lanvemex.Components.Data.PatternData.KnittingElement;
using Lanvemex.Components.Data.PatternData.State;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: AKS.J(state) is state.Presenter, the knitting element of a
	/// knitting element state, whose meta data (EFT) gives the region colour KnittingElementRegionData derives.
	/// </summary>
	internal static class AKS
	{
		public static IKnittingElementData J(IKnittingElementStateData state)
		{
			return state.Presenter;
		}
	}
}

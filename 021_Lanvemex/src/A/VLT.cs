using Lanvemex.Components.Data.PatternData.KnittingElement;
using Lanvemex.Components.Data.PatternData.State;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: VLT.J(element) is element.StateData. RasterizeShapeElement.WideningAndFillOptions.cs and SearchAndReplace.cs read
	/// a knitting element's height and width (MHX, UET, on an IStateDataBase) from it; the
	/// element's one state data.
	/// </summary>
	internal static class VLT
	{
		public static IKnittingElementStateData J(IRegionizedKnittingElementData element)
		{
			return element.StateData;
		}
	}
}

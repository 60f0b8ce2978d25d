using Lanvemex.Components.Business;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: LSN.J(mode, block) is mode.HasFlag(block): SingleShapeBusiness.ShapeUpdate.cs skips the
	/// calculation block and the rasterizing block of a shape update each where the owner's ignore mode
	/// (TEE) holds it; Ignore's values combine as bits (CalculationAndRasterize is Calculation and
	/// Rasterize).
	/// </summary>
	internal static class LSN
	{
		public static bool J(Ignore mode, Ignore block)
		{
			return mode.HasFlag(block);
		}
	}
}

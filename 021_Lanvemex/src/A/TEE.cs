using Lanvemex.Components.Business;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: TEE.J(owner) is owner.IgnoreMode: SingleShapeBusiness.cs saves the owner's ignore
	/// mode before it sets a temporary one (DTE) for a removal and puts it back, and SingleShapeBusiness.ShapeUpdate.cs asks it
	/// (LSN) whether the calculation and the rasterizing blocks of a shape update run.
	/// </summary>
	internal static class TEE
	{
		public static Ignore J(PatternBusiness owner)
		{
			return owner.IgnoreMode;
		}
	}
}

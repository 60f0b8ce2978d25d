using Lanvemex.Components.Data.PatternData.Start;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: PWE.J(target, source) is source.CopyTo(target): RasterizeSingleShape.Commit gives the pattern element's start data the single shape's start (PWE.J(its start data, ZKX.J(shape))).
	/// </summary>
	internal static class PWE
	{
		public static void J(IStartDataRef target, IStartDataRef source)
		{
			source.CopyTo(target);
		}
	}
}

using Lanvemex.Components.Business;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: CHHH.J(ref options) is options.IsOptionNeedleAction: SearchAndReplace's row
	/// snapshot keeps the needle action, jacquard and knitting element lists when it holds.
	/// </summary>
	internal static class CHHH
	{
		public static bool J(ref PatternElementOptions options)
		{
			return options.IsOptionNeedleAction;
		}
	}
}

using Lanvemex.Components.Business;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: PHHH.J(ref options) is options.IsOptionColor: SearchAndReplace's row snapshot
	/// keeps the front and rear color lists when it holds.
	/// </summary>
	internal static class PHHH
	{
		public static bool J(ref PatternElementOptions options)
		{
			return options.IsOptionColor;
		}
	}
}

using Lanvemex.Components.Business;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: HHHH.J(ref options) is options.IsOptionStitchLength: SearchAndReplace's row
	/// snapshot keeps the front and rear stitch length lists when it holds.
	/// </summary>
	internal static class HHHH
	{
		public static bool J(ref PatternElementOptions options)
		{
			return options.IsOptionStitchLength;
		}
	}
}

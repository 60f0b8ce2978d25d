using Lanvemex.Components.Business;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: OWHH.J(ref options) is options.IsOptionStitchLengthSecond: SearchAndReplace's
	/// row snapshot keeps the front and rear second stitch length lists when it holds.
	/// </summary>
	internal static class OWHH
	{
		public static bool J(ref PatternElementOptions options)
		{
			return options.IsOptionStitchLengthSecond;
		}
	}
}

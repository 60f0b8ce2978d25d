using Lanvemex.Components.Business;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: WHHH.J(ref options) is options.IsOptionShapeForm: SearchAndReplace's row
	/// snapshot keeps the shape flag and form module key lists when it holds.
	/// </summary>
	internal static class WHHH
	{
		public static bool J(ref PatternElementOptions options)
		{
			return options.IsOptionShapeForm;
		}
	}
}


namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: ESS.J(text, out value) is byte.TryParse(text, out value): the knitting
	/// machine speeds (TableItemRefRackingCorrection) and the auxiliary take-down node read their byte attributes with it.
	/// </summary>
	internal static class ESS
	{
		public static bool J(string text, out byte value)
		{
			return byte.TryParse(text, out value);
		}
	}
}

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: GZQ.J(text, ref value) is bool.TryParse(text, out value). The
	/// knitting out control data, Vision/CommandData/ControlDataKnittingOut.cs, parses the "vjav" flag
	/// it writes with SetAttributeValue (true/false) through it and reports InvalidValue where it fails.
	/// </summary>
	internal static class GZQ
	{
		public static bool J(string text, ref bool value)
		{
			return bool.TryParse(text, out value);
		}
	}
}

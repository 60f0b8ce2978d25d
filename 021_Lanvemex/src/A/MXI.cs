namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: MXI.J(text) is new Key16(text), the key the text names (Key16's
	/// text form). The template 137, a readable copy of the same steps, reads the texts that the
	/// pooled template 75 gives MXI.J (its construction info 74527, its symbols) through
	/// AsIdOrKeyRestriction, the key its text names; every call gives the result to a key of a
	/// table item, a size entry or a shape.
	/// </summary>
	internal static class MXI
	{
		public static Lanvemex.Components.Data.Key16 J(string text)
		{
			return new Lanvemex.Components.Data.Key16(text);
		}
	}
}

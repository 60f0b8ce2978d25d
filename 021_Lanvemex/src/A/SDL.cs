namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: SDL.J(text, ref value) is sbyte.TryParse(text, out value) (the
	/// obfuscator turned the out into a ref): the additional racking values read their signed value
	/// with it and report Value_XmlAttributeValue where it fails, as the readable control data parse
	/// sbytes (Vision's SByteParser).
	/// </summary>
	internal static class SDL
	{
		public static bool J(string text, ref sbyte value)
		{
			return sbyte.TryParse(text, out value);
		}
	}
}

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: XLL.J(record) is record.ValueMsecK: BMV (an M1SPF deserializer part of machine
	/// settings) reads its own ValueMsecK in J and ApplyMsecK before writing it to the configuration through TLL.
	/// </summary>
	internal static class XLL
	{
		public static ushort? J(BMV record)
		{
			return record.ValueMsecK;
		}
	}
}

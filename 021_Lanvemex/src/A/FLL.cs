namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: FLL.J(record) is record.ValueMsecC: BMV (an M1SPF deserializer part of machine
	/// settings) reads its own ValueMsecC in J and ApplyMsecC before writing it to the configuration through ELL.
	/// </summary>
	internal static class FLL
	{
		public static ushort? J(BMV record)
		{
			return record.ValueMsecC;
		}
	}
}

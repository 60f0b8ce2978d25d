namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: MLL.J(record) is record.ValueMsecI: BMV (an M1SPF deserializer part of machine
	/// settings) reads its own ValueMsecI in J and ApplyMsecI before writing it to the configuration through QLL.
	/// </summary>
	internal static class MLL
	{
		public static ushort? J(BMV record)
		{
			return record.ValueMsecI;
		}
	}
}

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: RLL.J(record) is record.MsecKRows: BMV (an M1SPF deserializer part of machine
	/// settings) reads its own MsecKRows in J and ApplyMsecKRows before writing it to the configuration through YLL.
	/// </summary>
	internal static class RLL
	{
		public static ushort? J(BMV record)
		{
			return record.MsecKRows;
		}
	}
}

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: QIL.J(record) is record.Npk: BMV (an M1SPF deserializer part of machine
	/// settings) reads its own Npk in J and ApplyNpk before writing it to the configuration through FIL.
	/// </summary>
	internal static class QIL
	{
		public static short? J(BMV record)
		{
			return record.Npk;
		}
	}
}

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: OLL.J(record) is record.ValueWmKP: BMV (an M1SPF deserializer part of machine
	/// settings) reads its own ValueWmKP in J and ApplyWmKP before writing it to the configuration through ULL.
	/// </summary>
	internal static class OLL
	{
		public static short? J(BMV record)
		{
			return record.ValueWmKP;
		}
	}
}

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: CIL.J(record) is record.ValueWmP: BMV (an M1SPF deserializer part of machine
	/// settings) reads its own ValueWmP in J and ApplyWmP before writing it to the configuration through HIL.
	/// </summary>
	internal static class CIL
	{
		public static short? J(BMV record)
		{
			return record.ValueWmP;
		}
	}
}

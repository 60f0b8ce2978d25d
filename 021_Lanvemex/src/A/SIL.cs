namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: SIL.J(record) is record.Npsk: BMV (an M1SPF deserializer part of machine
	/// settings) reads its own Npsk in J and ApplyNpsk before writing it to the configuration through UIL.
	/// </summary>
	internal static class SIL
	{
		public static short? J(BMV record)
		{
			return record.Npsk;
		}
	}
}

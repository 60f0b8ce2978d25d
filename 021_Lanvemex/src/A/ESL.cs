namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: ESL.J(record) is record.YlcMaxDeviationPerRow: BMV (an M1SPF deserializer part of machine
	/// settings) reads its own YlcMaxDeviationPerRow in J and ApplyYlcMaxDeviationPerRow before writing it to the configuration through ZSL.
	/// </summary>
	internal static class ESL
	{
		public static ushort? J(BMV record)
		{
			return record.YlcMaxDeviationPerRow;
		}
	}
}

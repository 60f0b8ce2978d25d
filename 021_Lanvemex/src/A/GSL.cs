namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: GSL.J(record) is record.YlcCorrectionOriginal: BMV (an M1SPF deserializer part of machine
	/// settings) reads its own YlcCorrectionOriginal in J and ApplyYlcCorrectionOriginal before writing it to the configuration through KSL.
	/// </summary>
	internal static class GSL
	{
		public static short? J(BMV record)
		{
			return record.YlcCorrectionOriginal;
		}
	}
}

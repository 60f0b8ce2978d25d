namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: ISL.J(record) is record.YlcCorrectionAllWheels: BMV (an M1SPF deserializer part of machine
	/// settings) reads its own YlcCorrectionAllWheels in J and ApplyYlcCorrectionAllWheels before writing it to the configuration through LSL.
	/// </summary>
	internal static class ISL
	{
		public static short? J(BMV record)
		{
			return record.YlcCorrectionAllWheels;
		}
	}
}

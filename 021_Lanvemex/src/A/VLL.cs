namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: VLL.J(record) is record.YlcMinDistanceOriginal: BMV (an M1SPF deserializer part of machine
	/// settings) reads its own YlcMinDistanceOriginal in J and ApplyYlcMinDistanceOriginal before writing it to the configuration through BIL.
	/// </summary>
	internal static class VLL
	{
		public static short? J(BMV record)
		{
			return record.YlcMinDistanceOriginal;
		}
	}
}

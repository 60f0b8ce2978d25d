namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: ALL.J(record) is record.YlcMinDistanceOriginalChangedNeedles: BMV (an M1SPF deserializer part of machine
	/// settings) reads its own YlcMinDistanceOriginalChangedNeedles in J and ApplyYlcMinDistanceOriginal before writing it to the configuration through OIL.
	/// </summary>
	internal static class ALL
	{
		public static short? J(BMV record)
		{
			return record.YlcMinDistanceOriginalChangedNeedles;
		}
	}
}

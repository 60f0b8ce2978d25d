namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: PLL.J(record) is record.YlcMinDistanceOriginalDescription: BMV (an M1SPF deserializer part of machine
	/// settings) reads its own YlcMinDistanceOriginalDescription in J and ApplyYlcMinDistanceOriginalDescription before writing it to the configuration through WQL.
	/// </summary>
	internal static class PLL
	{
		public static string J(BMV record)
		{
			return record.YlcMinDistanceOriginalDescription;
		}
	}
}

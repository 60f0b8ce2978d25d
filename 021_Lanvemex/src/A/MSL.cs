namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: MSL.J(record) is record.YlcCorrectionOriginalDescription: BMV (an M1SPF deserializer part of machine
	/// settings) reads its own YlcCorrectionOriginalDescription in J and ApplyYlcCorrectionOriginalDescription before writing it to the configuration through QSL.
	/// </summary>
	internal static class MSL
	{
		public static string J(BMV record)
		{
			return record.YlcCorrectionOriginalDescription;
		}
	}
}

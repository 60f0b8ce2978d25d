namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: OSL.J(record) is record.YlcWorkingModeDescription: BMV (an M1SPF deserializer part of machine
	/// settings) reads its own YlcWorkingModeDescription in J and ApplyYlcWorkingModeDescription before writing it to the configuration through USL.
	/// </summary>
	internal static class OSL
	{
		public static string J(BMV record)
		{
			return record.YlcWorkingModeDescription;
		}
	}
}

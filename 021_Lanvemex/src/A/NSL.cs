namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: NSL.J(record) is record.YlcMaxDeviationPerRowDescription: BMV (an M1SPF deserializer part of machine
	/// settings) reads its own YlcMaxDeviationPerRowDescription in J and ApplyYlcMaxDeviationPerRowDescription before writing it to the configuration through XSL.
	/// </summary>
	internal static class NSL
	{
		public static string J(BMV record)
		{
			return record.YlcMaxDeviationPerRowDescription;
		}
	}
}

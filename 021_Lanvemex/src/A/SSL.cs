namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: SSL.J(record) is record.YlcCorrectionAllWheelsDescription: BMV (an M1SPF deserializer part of machine
	/// settings) reads its own YlcCorrectionAllWheelsDescription in J and ApplyYlcCorrectionAllWheelsDescription before writing it to the configuration through FSL.
	/// </summary>
	internal static class SSL
	{
		public static string J(BMV record)
		{
			return record.YlcCorrectionAllWheelsDescription;
		}
	}
}

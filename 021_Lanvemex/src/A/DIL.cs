namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: DIL.J(record) is record.ValueNprRearToRight: BMV (an M1SPF deserializer part of machine
	/// settings) reads its own ValueNprRearToRight in J and ApplyNprRearToRight before writing it to the configuration through VIL.
	/// </summary>
	internal static class DIL
	{
		public static short? J(BMV record)
		{
			return record.ValueNprRearToRight;
		}
	}
}

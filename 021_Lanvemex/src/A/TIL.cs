namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: TIL.J(record) is record.ValueNprRearToLeft: BMV (an M1SPF deserializer part of machine
	/// settings) reads its own ValueNprRearToLeft in J and ApplyNprRearToLeft before writing it to the configuration through RIL.
	/// </summary>
	internal static class TIL
	{
		public static short? J(BMV record)
		{
			return record.ValueNprRearToLeft;
		}
	}
}

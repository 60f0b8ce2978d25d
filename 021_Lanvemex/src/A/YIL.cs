namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: YIL.J(record) is record.ValueNprFrontToRight: BMV (an M1SPF deserializer part of machine
	/// settings) reads its own ValueNprFrontToRight in J and ApplyNprFrontToRight before writing it to the configuration through JIL.
	/// </summary>
	internal static class YIL
	{
		public static short? J(BMV record)
		{
			return record.ValueNprFrontToRight;
		}
	}
}

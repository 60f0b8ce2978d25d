namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: NIL.J(record) is record.ValueNprFrontToLeft: BMV (an M1SPF deserializer part of machine
	/// settings) reads its own ValueNprFrontToLeft in J and ApplyNprFrontToLeft before writing it to the configuration through XIL.
	/// </summary>
	internal static class NIL
	{
		public static short? J(BMV record)
		{
			return record.ValueNprFrontToLeft;
		}
	}
}

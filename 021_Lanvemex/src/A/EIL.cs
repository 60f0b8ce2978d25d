namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: EIL.J(record) is record.NpskComment: BMV (an M1SPF deserializer part of machine
	/// settings) reads its own NpskComment in J and ApplyNpskComment before writing it to the configuration through ZIL.
	/// </summary>
	internal static class EIL
	{
		public static string J(BMV record)
		{
			return record.NpskComment;
		}
	}
}

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: IIL.J(record) is record.NpkComment: BMV (an M1SPF deserializer part of machine
	/// settings) reads its own NpkComment in J and ApplyNpkComment before writing it to the configuration through LIL.
	/// </summary>
	internal static class IIL
	{
		public static string J(BMV record)
		{
			return record.NpkComment;
		}
	}
}

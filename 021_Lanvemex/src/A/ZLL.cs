namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: ZLL.J(record) is record.CommentMsecC: BMV (an M1SPF deserializer part of machine
	/// settings) reads its own CommentMsecC in J and ApplyMsecCComment before writing it to the configuration through NLL.
	/// </summary>
	internal static class ZLL
	{
		public static string J(BMV record)
		{
			return record.CommentMsecC;
		}
	}
}

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: ILL.J(record) is record.CommentMsecI: BMV (an M1SPF deserializer part of machine
	/// settings) reads its own CommentMsecI in J and ApplyMsecIComment before writing it to the configuration through SLL.
	/// </summary>
	internal static class ILL
	{
		public static string J(BMV record)
		{
			return record.CommentMsecI;
		}
	}
}

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: JLL.J(record) is record.CommentMsecK: BMV (an M1SPF deserializer part of machine
	/// settings) reads its own CommentMsecK in J and ApplyMsecKComment before writing it to the configuration through DLL.
	/// </summary>
	internal static class JLL
	{
		public static string J(BMV record)
		{
			return record.CommentMsecK;
		}
	}
}

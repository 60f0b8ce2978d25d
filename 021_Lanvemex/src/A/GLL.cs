namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: GLL.J(record) is record.CommentWmKP: BMV (an M1SPF deserializer part of machine
	/// settings) reads its own CommentWmKP in J and ApplyWmKPComment before writing it to the configuration through KLL.
	/// </summary>
	internal static class GLL
	{
		public static string J(BMV record)
		{
			return record.CommentWmKP;
		}
	}
}

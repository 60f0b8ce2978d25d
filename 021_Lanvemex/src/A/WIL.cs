namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: WIL.J(record) is record.CommentWmP: BMV (an M1SPF deserializer part of machine
	/// settings) reads its own CommentWmP in J and ApplyWmPComment before writing it to the configuration through BLL.
	/// </summary>
	internal static class WIL
	{
		public static string J(BMV record)
		{
			return record.CommentWmP;
		}
	}
}

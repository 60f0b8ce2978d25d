namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: KIL.J(record) is record.Comment: BMV (an M1SPF deserializer part of machine
	/// settings) reads its general comment before writing it to the pattern through MIL.
	/// </summary>
	internal static class KIL
	{
		public static string J(BMV record)
		{
			return record.Comment;
		}
	}
}

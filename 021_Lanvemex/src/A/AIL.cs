namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: AIL.J(record) is record.NprComment: BMV (an M1SPF deserializer part of machine
	/// settings) reads its own NprComment in J and ApplyNprComment before writing it to the configuration through PIL.
	/// </summary>
	internal static class AIL
	{
		public static string J(BMV record)
		{
			return record.NprComment;
		}
	}
}

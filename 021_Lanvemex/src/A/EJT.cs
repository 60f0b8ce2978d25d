namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: EJT.J(parts) is string.Concat(parts): SearchAndReplace joins hidden-pool
	/// labels and its row range values into one debug text with it.
	/// </summary>
	internal static class EJT
	{
		public static string J(object[] parts)
		{
			return string.Concat(parts);
		}
	}
}

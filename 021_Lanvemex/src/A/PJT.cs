namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: PJT.J(ref value) is value.ToString() (the obfuscator passes the
	/// local by ref): CopyDeployment logs whether a file exists.
	/// </summary>
	internal static class PJT
	{
		public static string J(ref bool value)
		{
			return value.ToString();
		}
	}
}

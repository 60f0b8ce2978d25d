namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: CKY.J(ref value) is value.GetValueOrDefault(), the form the
	/// compiler gives a comparison of a nullable version with a number: the obfuscated Load methods
	/// compare the version they read with it after NMY.J has found it present.
	/// </summary>
	internal static class CKY
	{
		public static int J(ref int? value)
		{
			return value.GetValueOrDefault();
		}
	}
}

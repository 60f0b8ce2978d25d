namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: MIN.J(constraint, value) sets DCV.Value: SearchAndReplace stores the shape
	/// flags looked for.
	/// </summary>
	internal static class MIN
	{
		public static void J(DCV constraint, ushort value)
		{
			constraint.Value = value;
		}
	}
}

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: PFN.J(constraint) is ACV.Value: SearchAndReplace casts it to the color,
	/// stitch length, symbol or shape flag it writes into a needle.
	/// </summary>
	internal static class PFN
	{
		public static int J(ACV constraint)
		{
			return constraint.Value;
		}
	}
}

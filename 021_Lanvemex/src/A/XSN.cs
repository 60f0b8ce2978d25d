namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: XSN.J(constraint) is YCV.HitCount: SearchAndReplace keeps it before a replace
	/// and lowers it afterwards (YSN.J).
	/// </summary>
	internal static class XSN
	{
		public static int J(YCV constraint)
		{
			return constraint.HitCount;
		}
	}
}

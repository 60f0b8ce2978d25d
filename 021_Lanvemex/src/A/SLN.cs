namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: SLN.J(constraint) is YCV.HitCount: SearchAndReplace.GetPatternElementHitCount
	/// returns it.
	/// </summary>
	internal static class SLN
	{
		public static int J(YCV constraint)
		{
			return constraint.HitCount;
		}
	}
}

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: RMN.J(constraint, value) sets YCV.HitCount: SearchAndReplace stores the
	/// number of positions found (TMN.J) beside the positions (YMN.J).
	/// </summary>
	internal static class RMN
	{
		public static void J(YCV constraint, int value)
		{
			constraint.HitCount = value;
		}
	}
}

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: FKN.J(constraint) is ACV.ReplaceMultiple:
	/// PPV.IsReplaceElementEnabled returns it for its replace constraint, the only flag such a
	/// constraint holds.
	/// </summary>
	internal static class FKN
	{
		public static bool J(ACV constraint)
		{
			return constraint.ReplaceMultiple;
		}
	}
}

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: FEN.J(constraint) is ACV.OffsetX: PPV takes it as the start of
	/// the replace range (ReplaceRangeStart).
	/// </summary>
	internal static class FEN
	{
		public static int J(ACV constraint)
		{
			return constraint.OffsetX;
		}
	}
}

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: ZEN.J(constraint) is ACV.OffsetY: PPV takes it as the length of
	/// the replace range (ReplaceRangeLength) beside FEN.J (OffsetX).
	/// </summary>
	internal static class ZEN
	{
		public static int J(ACV constraint)
		{
			return constraint.OffsetY;
		}
	}
}

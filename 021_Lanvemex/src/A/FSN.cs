namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: FSN.J(handler) is handler.IsActualHitPositionFound: SearchAndReplace answers
	/// whether its hit navigator stands on a hit after each move and before it reads the hit.
	/// </summary>
	internal static class FSN
	{
		public static bool J(JPV handler)
		{
			return handler.IsActualHitPositionFound;
		}
	}
}

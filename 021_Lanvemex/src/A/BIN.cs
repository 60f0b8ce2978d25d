namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: BIN.J(constraint, value) sets ACV.OffsetY: SearchAndReplace stores the y
	/// offset of a knitting element replace constraint.
	/// </summary>
	internal static class BIN
	{
		public static void J(ACV constraint, int value)
		{
			constraint.OffsetY = value;
		}
	}
}

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: OIN.J(constraint, value) sets ACV.OffsetX: SearchAndReplace stores the x
	/// offset of a knitting element replace constraint.
	/// </summary>
	internal static class OIN
	{
		public static void J(ACV constraint, int value)
		{
			constraint.OffsetX = value;
		}
	}
}

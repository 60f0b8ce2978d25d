namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: FIN.J(constraint, value) sets ACV.Value: SearchAndReplace stores the (front)
	/// value of a needle data replace constraint.
	/// </summary>
	internal static class FIN
	{
		public static void J(ACV constraint, int value)
		{
			constraint.Value = value;
		}
	}
}

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: BLN.J(constraint) is VCV.Inverse: SearchAndReplace hands it as the inverse
	/// flag to FindRowsWithControlData.
	/// </summary>
	internal static class BLN
	{
		public static bool J(VCV constraint)
		{
			return constraint.Inverse;
		}
	}
}

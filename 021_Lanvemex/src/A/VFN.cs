namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: VFN.J(constraint) is ACV.ValueRear: SearchAndReplace casts it to the rear
	/// needle action it writes.
	/// </summary>
	internal static class VFN
	{
		public static int J(ACV constraint)
		{
			return constraint.ValueRear;
		}
	}
}

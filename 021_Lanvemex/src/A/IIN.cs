namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: IIN.J(constraint, value) sets ACV.ValueRear: SearchAndReplace stores the rear
	/// value beside the front one (FIN.J).
	/// </summary>
	internal static class IIN
	{
		public static void J(ACV constraint, int value)
		{
			constraint.ValueRear = value;
		}
	}
}

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: LEN.WH(owner) is owner.CurrentStatus: CPV reads its search
	/// status (constraints, row range, cache) through it at every step.
	/// </summary>
	internal static class LEN
	{
		public static PPV WH(CPV owner)
		{
			return owner.CurrentStatus;
		}
	}
}

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: PNK.J(item, flag) is item.IsDefault = flag: the racking correction
	/// item's LoadLegacy (TableItemRefRackingCorrection) reads its fourth flag of an old row there, as the parameter item TableItemRefStitchLengthSecond's
	/// legacy load reads IsUsed (DNK), IsLocked, IsHidden and IsDefault in that order.
	/// </summary>
	internal static class PNK
	{
		public static void J(SVD item, bool flag)
		{
			item.IsDefault = flag;
		}
	}
}

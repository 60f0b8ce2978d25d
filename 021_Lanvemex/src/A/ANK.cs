namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: ANK.J(item, flag) is item.IsHidden = flag: the racking correction
	/// item's LoadLegacy (TableItemRefRackingCorrection) reads its third flag of an old row there, as the parameter item TableItemRefStitchLengthSecond's
	/// legacy load reads IsUsed (DNK), IsLocked, IsHidden and IsDefault in that order.
	/// </summary>
	internal static class ANK
	{
		public static void J(SVD item, bool flag)
		{
			item.IsHidden = flag;
		}
	}
}

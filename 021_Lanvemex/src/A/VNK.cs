namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: VNK.J(item, flag) is item.IsLocked = flag: the racking correction
	/// item's LoadLegacy (TableItemRefRackingCorrection) reads its second flag of an old row there, as the parameter item TableItemRefStitchLengthSecond's
	/// legacy load reads IsUsed (DNK), IsLocked, IsHidden and IsDefault in that order.
	/// </summary>
	internal static class VNK
	{
		public static void J(SVD item, bool flag)
		{
			item.IsLocked = flag;
		}
	}
}

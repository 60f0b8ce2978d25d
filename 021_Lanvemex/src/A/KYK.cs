namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: KYK.J(item) is item.ToString(): the racking correction item's ItemType
	/// setter (TableItemRefRackingCorrection) throws with it (MYK), as the auxiliary take-down item throws
	/// new InvalidOperationException(this.ToString()).
	/// </summary>
	internal static class KYK
	{
		public static string J(object item)
		{
			return item.ToString();
		}
	}
}

namespace A
{
	/// <summary>
	/// The storage schema entry of the pattern element's modification history item: the item asks
	/// the schema for its version by this name (StorageSchema looks an entry up by the member's
	/// name; the shipped schema names LanvemexModificationItem 1).
	/// </summary>
	internal enum DataContractType
	{
		LanvemexModificationItem,
	}
}

namespace A
{
	/// <summary>
	/// The storage schema entries of the transfer control data: they ask the schema for their version
	/// by these names (StorageSchema looks an entry up by the member's name; the shipped schema names
	/// TransferCastingOffCombine 98, TransferMultiSystem 82 and TransferSeparateKw 96, the versions
	/// they write).
	/// </summary>
	internal enum StorageType
	{
		TransferCastingOffCombine,
		TransferMultiSystem,
		TransferSeparateKw,
	}
}

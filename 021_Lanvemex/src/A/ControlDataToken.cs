namespace A
{
	/// <summary>
	/// The storage schema entries of the column control data: ControlDataColumnId asks the schema
	/// for the version of its Id entry (StorageSchema looks an entry up by the member's name; an
	/// entry it doesn't hold reads as 0, the one version the column id writes).
	/// </summary>
	internal enum ControlDataToken
	{
		Id,
	}
}

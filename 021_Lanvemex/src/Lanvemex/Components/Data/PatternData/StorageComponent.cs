namespace Lanvemex.Components.Data.PatternData
{
	/// <summary>
	/// Storage schema entries of the row data's control data (written for their Save). IStorageSchema looks
	/// a version up by the member's name, so only the names count.
	/// </summary>
	internal enum StorageComponent
	{
		State,
	}
}

namespace Lanvemex.Components.Data
{
	/// <summary>
	/// The versions of the storage schema's Machine entry that the yarn carrier settings are stored in.
	/// The number is the one the name carries (None: the schema holds no version, nothing is written).
	/// The grading definition's versions are its schema entry's (UngradedPieceDefinition).
	/// </summary>
	internal static class StorageSchemaVersion
	{
		public const int None = 0;
		public const int Version1 = 1;
		public const int Version2 = 2;
		public const int StorageSchemaVersion16 = 16;
	}
}

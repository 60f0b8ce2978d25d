namespace Lanvemex.Components.Data.PatternData
{
	/// <summary>
	/// The format versions a part's Save and Load compare with the version the storage schema gives the part
	/// (IStorageSchema.GetVersion, 0 for a part the schema doesn't name): VersionInitial writes nothing, the
	/// part's first format is VersionPattern1_0_0_0. The Ref classes name them.
	/// </summary>
	internal static class StorageVersions
	{
		public const int VersionInitial = 0;
		public const int VersionPattern1_0_0_0 = 1;
	}
}

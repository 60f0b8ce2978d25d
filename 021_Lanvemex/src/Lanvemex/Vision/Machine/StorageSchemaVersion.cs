namespace Lanvemex.Components.Data
{
	/// <summary>
	/// The versions of the storage schema's Machine entry that the yarn carrier settings are stored in.
	/// The number is the one the name carries.
	/// </summary>
	internal static class StorageSchemaVersion
	{
		public const int Version1 = 1;
		public const int Version2 = 2;
	}
}

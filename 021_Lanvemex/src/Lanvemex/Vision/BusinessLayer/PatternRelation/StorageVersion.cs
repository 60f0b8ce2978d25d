namespace Lanvemex.Vision.BusinessLayer.PatternRelation
{
	/// <summary>
	/// The versions the floating form's cell settings are stored in, as the storage schema gives them
	/// (0: the schema doesn't store them). The number is the one the name carries.
	/// </summary>
	internal enum StorageVersion
	{
		Nonexistent = 0,
		Version_710 = 710,
	}
}

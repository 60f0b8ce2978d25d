using Lanvemex.Components.Data;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: CDB.J(task) is task.OldValue, the row id the region data base's Process
	/// (RegionDataBase.cs) applies on undo (PDB.J, the new value, otherwise).
	/// </summary>
	internal static class CDB
	{
		public static Key32 J(IDataTaskRef<Key32> task)
		{
			return task.OldValue;
		}
	}
}

using Lanvemex.Components.Data;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: PDB.J(task) is task.NewValue, the row id the region data base's Process
	/// (RegionDataBase.cs) applies on redo (CDB.J, the old value, on undo).
	/// </summary>
	internal static class PDB
	{
		public static Key32 J(IDataTaskRef<Key32> task)
		{
			return task.NewValue;
		}
	}
}

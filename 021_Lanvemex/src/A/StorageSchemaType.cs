namespace A
{
	/// <summary>
	/// The versions of the storage schema's ProMaster entry that the machine control data (ControlDataMachineSlow,
	/// ControlDataMachineStop, ControlDataLockRearrangeRow, ControlDataKwNarrowingSequence, ControlDataKwStructureTransferSequence) tell apart: with the first they write nothing, with the second they write
	/// their setting and read it back. The first is the version
	/// a schema without the entry gives (0), the second the one the schema shipped with the library
	/// names (Schema.3.1.xml, ProMaster 1).
	/// </summary>
	internal static class StorageSchemaType
	{
		public const int MachineExe = 0;

		public const int MachineBuild = 1;
	}
}

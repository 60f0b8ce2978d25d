namespace A
{
	/// <summary>
	/// The undo ids of the state data's records: the id that the record of a row fill's appended
	/// row (StateDataBase.RowFilling filRowData) carries after its operation tag, where the state's AddRow names its
	/// record "Edited".
	/// </summary>
	internal static class Ly
	{
		internal const string UndoRedoId_SelectedRowData = "SelectedRowData";
	}
}

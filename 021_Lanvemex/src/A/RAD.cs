namespace A
{
	/// <summary>
	/// The change types a table collection (TableRefCollectionBase) records for undo and redo: Add
	/// records its entry as the new value, Remove as the old one, and TableRefCollection.Process
	/// turns them back ("for an add task, one direction removes the item and the other puts it back;
	/// for a remove task the directions are swapped"). Its default, taken in Process for the add
	/// task, is the first.
	/// </summary>
	internal enum RAD
	{
		Added,
		Removed,
	}
}

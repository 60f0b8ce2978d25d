namespace A
{
	/// <summary>
	/// The state data's SaveSelection (StateDataBase.SelectionAndStorage.cs) makes one and calls Execute() after writing the
	/// selection, with no argument, using no result, with no comment beside it. No call shows
	/// anything it acts on, so Execute changes nothing here.
	/// </summary>
	internal sealed class BOV
	{
		public void Execute()
		{
		}
	}
}

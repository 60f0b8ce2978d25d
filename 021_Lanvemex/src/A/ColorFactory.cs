using Lanvemex.Components.Data;

namespace A
{
	/// <summary>
	/// The colour key a reset cell takes (the state data's ResetRow, StateDataBase.SelectionAndStorage.cs, writes it into the
	/// foreground and background colour indexes of the selected cells): a new cell holds no
	/// colour of the table, the empty key.
	/// </summary>
	internal static class ColorFactory
	{
		public static Key16 NewColor
		{
			get
			{
				return Key16.Empty;
			}
		}
	}
}

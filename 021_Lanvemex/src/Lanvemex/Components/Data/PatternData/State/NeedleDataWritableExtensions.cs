namespace Lanvemex.Components.Data.PatternData.State
{
	/// <summary>
	/// Writable copies of a row's needle data: the caller changes the copy and sets it back on
	/// the row (as the shape manager does with its shape line ids).
	/// </summary>
	public static class NeedleDataWritableExtensions
	{
		/// <summary>
		/// A writable copy of the symbol ids.
		/// </summary>
		public static INeedleDataSymbolIdRw ToWritable(this INeedleDataSymbolId needleData)
		{
			return (INeedleDataSymbolIdRw)((ILanvemexCloneable<INeedleDataBase<SymbolId>>)needleData).LanvemexClone();
		}
	}
}

using Lanvemex.Components.Data.PatternData.State;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: YYN.J(data) is data.GetWriteable(), a needle data's writable
	/// form: every call turns a row's read needle data into the INeedleDataBaseRw that is written
	/// back (StateDataBase.RedoAndClosures.cs RefreshRowNumber, RasterizeSingleShape.Members.cs CopyNeedleData, SearchAndReplace.cs).
	/// </summary>
	internal static class YYN
	{
		public static INeedleDataBaseRw J(INeedleDataBase data)
		{
			return data.GetWriteable();
		}
	}
}

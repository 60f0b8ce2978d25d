using System.Collections.Generic;
using Lanvemex.Components.Data.PatternData.State;

namespace A
{
	/// <summary>
	/// Control data search constraint of SearchAndReplace: the control data kind and value searched, whether
	/// the search is inverse, the rows found holding it and whether the pattern-wide value
	/// matches in the working area.
	/// </summary>
	internal sealed class VCV
	{
		internal ControlDataKind Kind { get; set; }

		internal IControlDataBase ControlData { get; set; }

		internal bool Inverse { get; set; }

		internal List<IRowData> MatchingRows { get; set; } = new List<IRowData>();

		internal bool IsMatchInWorkingArea { get; set; }
	}
}

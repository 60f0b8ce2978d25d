using Lanvemex.Components.Data.PatternData.State;

namespace A
{
	/// <summary>
	/// Control data replace constraint of SearchAndReplace: the control data kind and the value that is
	/// written into the rows of the replacement.
	/// </summary>
	internal sealed class PCV
	{
		internal ControlDataKind Kind { get; set; }

		internal IControlDataBase ControlData { get; set; }
	}
}

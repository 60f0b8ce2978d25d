using Lanvemex.Components.Data.PatternData.PatternElement;

namespace A
{
	/// <summary>
	/// The data of a created form: OVV.floatFormInfo casts CurrentForm to it and reads its
	/// floating form information.
	/// </summary>
	internal sealed class Data : Form
	{
		internal IFloatingFormInfoCenter floatInfo;
	}
}

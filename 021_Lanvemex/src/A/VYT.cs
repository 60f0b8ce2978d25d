using Lanvemex.Components.Data.PatternData.Machine;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: VYT.J(presenter) is presenter.MachineData, what ExpandedStateData's
	/// FindMachineData returns for the pattern that DYT finds.
	/// </summary>
	internal static class VYT
	{
		public static IMachineData J(IMachineDataPresenter presenter)
		{
			return presenter.MachineData;
		}
	}
}

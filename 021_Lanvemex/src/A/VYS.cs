using Lanvemex.Components.ViewModelFactory;
using Lanvemex.Components.Data.PatternData.Start;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: VYS.J(startViewModel) is startViewModel.StartDataRef: the start
	/// data SingleShapeBusiness.DirectionAndLineErrors.cs writes the direction values to.
	/// </summary>
	internal static class VYS
	{
		public static IStartDataRef J(IStartDataRefViewModel startViewModel)
		{
			return startViewModel.StartDataRef;
		}
	}
}

using Lanvemex.Components.Data.PatternData.State;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: PUO.J(data, ref buffer) is data.TryGetInternalBuffer(out buffer)
	/// (the obfuscator's ref for out): SearchAndReplace's row snapshot reads a row's selection kinds through it.
	/// </summary>
	internal static class PUO
	{
		public static void J(IDangerousTryGetInternalNeedleDataBuffer<SelectionKind> data, ref SelectionKind[] buffer)
		{
			data.TryGetInternalBuffer(out buffer);
		}
	}
}

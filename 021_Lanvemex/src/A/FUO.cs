using Lanvemex.Components.Data.PatternData;
using Lanvemex.Components.Data.PatternData.State;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: FUO.J(data, ref buffer) is data.TryGetInternalBuffer(out buffer)
	/// (the obfuscator's ref for out): SearchAndReplace's row snapshot reads a row's shape flags through it.
	/// </summary>
	internal static class FUO
	{
		public static void J(IDangerousTryGetInternalNeedleDataBuffer<ShapeFlags> data, ref ShapeFlags[] buffer)
		{
			data.TryGetInternalBuffer(out buffer);
		}
	}
}

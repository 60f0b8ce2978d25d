using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData.State;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: QLZ.J(data, ref buffer) is data.TryGetInternalBuffer(out
	/// buffer), the needle data's one member handing out its values as an array (SymbolId);
	/// RasterizeShapeElement.PatternWriting.cs and Evlatix's RasterizeShapeElement.cs, which keeps the result, (symbols) take a row's values with
	/// it before reading them by needle (the obfuscator's ref for out, as the callers write it).
	/// </summary>
	internal static class QLZ
	{
		public static bool J(IDangerousTryGetInternalNeedleDataBuffer<SymbolId> data, ref SymbolId[] buffer)
		{
			return data.TryGetInternalBuffer(out buffer);
		}
	}
}

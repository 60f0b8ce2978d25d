using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData.State;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: MUZ.J(data, ref buffer) is data.TryGetInternalBuffer(out
	/// buffer), the needle data's one member handing out its values as an array (ushort); RasterizeShapeElement.PatternWriting.cs
	/// and SearchAndReplace.cs (knitting element offsets) take a row's values with it before reading them by
	/// needle (the obfuscator's ref for out, as the callers write it).
	/// </summary>
	internal static class MUZ
	{
		public static bool J(IDangerousTryGetInternalNeedleDataBuffer<ushort> data, ref ushort[] buffer)
		{
			return data.TryGetInternalBuffer(out buffer);
		}
	}
}

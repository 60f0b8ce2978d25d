using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData.State;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: KUZ.J(data, ref buffer) is data.TryGetInternalBuffer(out
	/// buffer), the needle data's one member handing out its values as an array (FKey16); RasterizeShapeElement.PatternWriting.cs
	/// and SearchAndReplace.cs (knitting element keys) take a row's values with it before reading them by
	/// needle (the obfuscator's ref for out, as the callers write it).
	/// </summary>
	internal static class KUZ
	{
		public static bool J(IDangerousTryGetInternalNeedleDataBuffer<FKey16> data, ref FKey16[] buffer)
		{
			return data.TryGetInternalBuffer(out buffer);
		}
	}
}

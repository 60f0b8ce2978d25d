using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData.State;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: FUX.J(data, ref buffer) is data.TryGetInternalBuffer(out
	/// buffer), the needle data's one member handing out its values as an array (Key16); RasterizeShapeElement.PatternWriting.cs
	/// and SearchAndReplace.cs (colour and stitch length indexes) take a row's values with it before reading
	/// them by needle (the obfuscator's ref for out, as the callers write it).
	/// </summary>
	internal static class FUX
	{
		public static bool J(IDangerousTryGetInternalNeedleDataBuffer<Key16> data, ref Key16[] buffer)
		{
			return data.TryGetInternalBuffer(out buffer);
		}
	}
}

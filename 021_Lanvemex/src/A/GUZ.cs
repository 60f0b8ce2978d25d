using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData.State;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: GUZ.J(data, ref buffer) is data.TryGetInternalBuffer(out
	/// buffer), the needle data's one member handing out its values as an array (NeedleActionId);
	/// RasterizeShapeElement.PatternWriting.cs and SearchAndReplace.cs (front and rear actions) take a row's values with it before reading
	/// them by needle (the obfuscator's ref for out, as the callers write it).
	/// </summary>
	internal static class GUZ
	{
		public static bool J(IDangerousTryGetInternalNeedleDataBuffer<NeedleActionId> data, ref NeedleActionId[] buffer)
		{
			return data.TryGetInternalBuffer(out buffer);
		}
	}
}

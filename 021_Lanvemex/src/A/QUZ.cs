using Lanvemex.Components.Data.PatternData.State;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: QUZ.J(data, ref buffer) is data.TryGetInternalBuffer(out buffer), as
	/// QLZ, GUZ, KUZ, MUZ and FUX for the other kinds: RasterizeShapeElement.PatternWriting fills its transparency row this way.
	/// </summary>
	internal static class QUZ
	{
		public static bool J(IDangerousTryGetInternalNeedleDataBuffer<NeedleTransparency> data, ref NeedleTransparency[] buffer)
		{
			return data.TryGetInternalBuffer(out buffer);
		}
	}
}

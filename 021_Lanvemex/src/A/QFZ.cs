using Lanvemex.Components.Data;
using Lanvemex.Components.Business;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: QFZ.J(info) is info.FormModuleKey: the stepping info's one FKey16, which RasterizeShapeElement.Steppings and RasterizeShapeElement.cs take as the key written into the raster's shape keys (with a flag bit set through GGX).
	/// </summary>
	internal static class QFZ
	{
		public static FKey16 J(MultiSteppingInfo info)
		{
			return info.FormModuleKey;
		}
	}
}

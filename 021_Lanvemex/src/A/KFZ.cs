using System.Collections.Generic;
using Lanvemex.Components.Business;
using Lanvemex.Components.Data.PatternData;
using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.Data.PatternData.Tables;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: KFZ.J(infos) is infos.GetEnumerator(): RasterizeShapeElement.cs WH takes it as IEnumerator<MultiSteppingInfo> and walks it with MFZ (Current).
	/// </summary>
	internal static class KFZ
	{
		public static IEnumerator<MultiSteppingInfo> J(IEnumerable<MultiSteppingInfo> infos)
		{
			return infos.GetEnumerator();
		}
	}
}

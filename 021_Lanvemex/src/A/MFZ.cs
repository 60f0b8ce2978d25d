using System.Collections.Generic;
using Lanvemex.Components.Business;
using Lanvemex.Components.Data.PatternData;
using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.Data.PatternData.Tables;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: MFZ.J(enumerator) is enumerator.Current: RasterizeShapeElement.cs WH and RasterizeShapeElement.Steppings acte take the info of each step of the KFZ enumerator.
	/// </summary>
	internal static class MFZ
	{
		public static MultiSteppingInfo J(IEnumerator<MultiSteppingInfo> enumerator)
		{
			return enumerator.Current;
		}
	}
}

using System.Collections.Generic;
using Lanvemex.Components.Business;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: WFZ.J() is new List<MultiSteppingInfo>(): RasterizeShapeElement.Steppings's CH gives it to the list of stepping infos it gathers.
	/// </summary>
	internal static class WFZ
	{
		public static List<MultiSteppingInfo> J()
		{
			return new List<MultiSteppingInfo>();
		}
	}
}

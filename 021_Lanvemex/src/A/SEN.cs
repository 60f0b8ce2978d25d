using System.Collections.Generic;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: SEN.WH(owner) and SEN.J(owner) are owner.ReplaceListNeedleData:
	/// SearchAndReplace and PPV look up, add and remove the needle data replace constraints in it.
	/// </summary>
	internal static class SEN
	{
		public static List<ACV> WH(PPV owner)
		{
			return owner.ReplaceListNeedleData;
		}

		public static List<ACV> J(PPV owner)
		{
			return owner.ReplaceListNeedleData;
		}
	}
}

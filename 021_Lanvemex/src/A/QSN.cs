using System.Collections.Generic;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: QSN.J(owner) is owner.SearchConstraintsNeedleData: SearchAndReplace looks up,
	/// adds and removes the needle data search constraints in it.
	/// </summary>
	internal static class QSN
	{
		public static List<DCV> J(PPV owner)
		{
			return owner.SearchConstraintsNeedleData;
		}
	}
}

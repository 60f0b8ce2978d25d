using System.Collections.Generic;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: MSN.J(owner) is owner.SearchConstraintsControlData: SearchAndReplace looks
	/// up, adds and removes the control data search constraints in it.
	/// </summary>
	internal static class MSN
	{
		public static List<VCV> J(PPV owner)
		{
			return owner.SearchConstraintsControlData;
		}
	}
}

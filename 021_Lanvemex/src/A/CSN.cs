using System.Collections.Generic;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: CSN.J(owner) is owner.ReplaceListControlData: SearchAndReplace looks up, adds
	/// and removes the control data replace constraints in it.
	/// </summary>
	internal static class CSN
	{
		public static List<PCV> J(PPV owner)
		{
			return owner.ReplaceListControlData;
		}
	}
}

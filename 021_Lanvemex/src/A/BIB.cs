using Lanvemex.Components.Data;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: BIB.J(data) is data.Key, the key that the rear stitch length's ==
	/// compares.
	/// </summary>
	internal static class BIB
	{
		public static Key16 J(ControlDataStitchLengthRear data)
		{
			return data.Key;
		}
	}
}

using Lanvemex.Components.Data;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: WQB.J(data) is data.Key, the key that the second front stitch
	/// length's == compares.
	/// </summary>
	internal static class WQB
	{
		public static Key16 J(ControlDataStitchLengthSecondFront data)
		{
			return data.Key;
		}
	}
}

using Lanvemex.Components.Data;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: HQB.J(data) is data.Key, the key that the second rear stitch
	/// length's == compares.
	/// </summary>
	internal static class HQB
	{
		public static Key16 J(ControlDataStitchLengthSecondRear data)
		{
			return data.Key;
		}
	}
}

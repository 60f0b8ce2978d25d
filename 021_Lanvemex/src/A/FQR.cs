using Lanvemex.Components.Data;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: FQR.J(text, out key) is FKey16.TryParse(text, out key). The MA
	/// control data, Vision/CommandData/ControlDataMa.cs, reads back with it the key it saves as
	/// FKey16.ToString (the key number).
	/// </summary>
	internal static class FQR
	{
		public static bool J(string text, out FKey16 key)
		{
			return FKey16.TryParse(text, out key);
		}
	}
}

using System.Windows.Input;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: GXR.J(e) is e.SystemKey: "for this one key value the real key is read from
	/// the second accessor" (a key pressed with Alt arrives as Key.System).
	/// </summary>
	internal static class GXR
	{
		public static Key J(KeyEventArgs e)
		{
			return e.SystemKey;
		}
	}
}

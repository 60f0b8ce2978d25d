using System.Windows.Input;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: FXR.J(e) is e.Key, the key that the hot key configuration looks up.
	/// </summary>
	internal static class FXR
	{
		public static Key J(KeyEventArgs e)
		{
			return e.Key;
		}
	}
}

using System.Windows.Input;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: ZXR.J(keyboard, key) is keyboard.IsKeyDown(key): "each modifier is set if
	/// either its left or its right key is down".
	/// </summary>
	internal static class ZXR
	{
		public static bool J(KeyboardDevice keyboard, Key key)
		{
			return keyboard.IsKeyDown(key);
		}
	}
}

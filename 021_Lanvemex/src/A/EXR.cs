using System.Windows.Input;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: EXR.J(e) is e.KeyboardDevice, whose left and right modifier keys the hot
	/// key configuration tests (ZXR.J).
	/// </summary>
	internal static class EXR
	{
		public static KeyboardDevice J(KeyEventArgs e)
		{
			return e.KeyboardDevice;
		}
	}
}

using System.Diagnostics;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: QAY.J(message) is Debug.WriteLine(message). Both callers
	/// write a message and go on: the hot key configuration when the sender isn't an input element
	/// (its comment: "any other sender writes a message and returns a distinct result"), the
	/// visual symbol row's GetWriteable before it returns null.
	/// </summary>
	internal static class QAY
	{
		public static void J(string message)
		{
			Debug.WriteLine(message);
		}
	}
}

using System.Collections;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: VNC.J(enumerator) is enumerator.Current, the cell of the row panel GHC's loop.
	/// </summary>
	internal static class VNC
	{
		public static object J(IEnumerator enumerator)
		{
			return enumerator.Current;
		}
	}
}

using System;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: YTC.J(disposable) is disposable.Dispose(), the finally of the row panel GHC's loops over its cells.
	/// </summary>
	internal static class YTC
	{
		public static void J(IDisposable disposable)
		{
			disposable.Dispose();
		}
	}
}

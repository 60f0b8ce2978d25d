using System;
using Lanvemex.Components.Infrastructure;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: DNR.J(handler) is Log.MessageLogged -= handler: ConsoleWindow's
	/// HideConsole unsubscribes its log messages "before the console is freed".
	/// </summary>
	internal static class DNR
	{
		public static void J(EventHandler<LogEventArgs> handler)
		{
			Log.MessageLogged -= handler;
		}
	}
}

using System;
using Lanvemex.Components.Infrastructure;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: VNR.J(handler) is Log.MessageLogged += handler: ConsoleWindow
	/// subscribes its OnLogMessage, which writes each log message, when it creates the console.
	/// </summary>
	internal static class VNR
	{
		public static void J(EventHandler<LogEventArgs> handler)
		{
			Log.MessageLogged += handler;
		}
	}
}

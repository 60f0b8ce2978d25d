using System;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: ZNR.J(command) is new EventArgs&lt;string&gt;(command): the event
	/// arguments ConsoleWindow raises its ProcessCommand (an EventHandler&lt;EventArgs&lt;string&gt;&gt;)
	/// with.
	/// </summary>
	internal static class ZNR
	{
		public static EventArgs<string> J(string command)
		{
			return new EventArgs<string>(command);
		}
	}
}

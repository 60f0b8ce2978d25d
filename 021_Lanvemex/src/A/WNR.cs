using Lanvemex;
using Lanvemex.Components.UI.Services;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: WNR.J(console) hands the lines typed in the console on to the
	/// application's console command: ConsoleWindow calls it once it is created, before it listens,
	/// and its ProcessCommand carries an EventArgs&lt;string&gt;, the argument that
	/// IApplicationService.ConsoleExecute hands the main window's OnConsoleProcessCommand.
	/// </summary>
	internal static class WNR
	{
		public static void J(ConsoleWindow console)
		{
			console.ProcessCommand += (sender, e) => DependencyInjectionFactory.GetInstance<IApplicationService>().ConsoleExecute(e.Argument);
		}
	}
}

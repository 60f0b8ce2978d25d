namespace Lanvemex
{
	using System;
	using System.Reflection;
	using System.Text;

	/// <summary>
	///     The computer and the program an error happened with, as text for an error report.
	/// </summary>
	public static class EnvironmentReport
	{
		/// <summary>
		///     Describes the program, its version, the operating system, the runtime and the machine.
		/// </summary>
		public static string Create()
		{
			var program = (Assembly.GetEntryAssembly() ?? Assembly.GetExecutingAssembly()).GetName();
			var text = new StringBuilder();
			text.AppendLine("Program: " + program.Name + " " + program.Version);
			text.AppendLine("Operating system: " + Environment.OSVersion + (Environment.Is64BitOperatingSystem ? " (64 bit)" : " (32 bit)"));
			text.AppendLine("Runtime: " + Environment.Version + (Environment.Is64BitProcess ? " (64 bit process)" : " (32 bit process)"));
			text.AppendLine("Processors: " + Environment.ProcessorCount);
			text.AppendLine("Machine: " + Environment.MachineName);
			text.AppendLine("Culture: " + System.Globalization.CultureInfo.CurrentCulture.Name);
			text.AppendLine("Time: " + DateTime.Now.ToString("u"));
			return text.ToString();
		}
	}
}

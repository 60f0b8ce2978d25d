namespace Lanvemex
{
	using System;
	using System.Diagnostics;
	using System.Linq;

	/// <summary>
	///     Reports the exceptions that the application's handlers catch to whoever listens (the
	///     application's report dialog) before the handler throws them on.
	/// </summary>
	internal static class ExceptionHunter
	{
		#region Events

		/// <summary>
		///     Raised for every exception handed in while catching is enabled.
		/// </summary>
		internal static event EventHandler<ExceptionHunterEventArgs> ExceptionThrown;

		#endregion

		#region Methods

		/// <summary>
		///     Hands an exception caught by a method to the listeners, with the method's name and
		///     its arguments.
		/// </summary>
		/// <param name="exception">The exception caught.</param>
		/// <param name="arguments">The instance and the arguments of the method that caught it.</param>
		internal static void HandleException(Exception exception, params object[] arguments)
		{
			if (!ExceptionHunterEventArgs.catchEnabled)
			{
				return;
			}

			var method = new StackFrame(1).GetMethod();
			var e = new ExceptionHunterEventArgs
			{
				exception = exception,
				obfuscate = true,
				TypeName = method?.DeclaringType?.FullName,
				MemberName = method?.Name,
				Arguments = string.Join(", ", arguments.Select(argument => argument?.ToString() ?? "null")),
			};
			ExceptionThrown?.Invoke(null, e);
		}

		#endregion
	}
}

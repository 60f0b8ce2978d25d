using System;
using System.Windows.Threading;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: ZHY.J(dispatcher, priority, action) is dispatcher.Invoke(priority,
	/// action), which returns an object: FrameworkElementExtension.Refresh pushes a no-op work item
	/// to let the UI update during long loops.
	/// </summary>
	internal static class ZHY
	{
		public static object J(Dispatcher dispatcher, DispatcherPriority priority, Action action)
		{
			return dispatcher.Invoke(priority, action);
		}
	}
}

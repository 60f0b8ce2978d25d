using System.Windows.Threading;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: EHY.J(uiElement) is uiElement.Dispatcher, on which
	/// FrameworkElementExtension.Refresh pushes its empty work item (ZHY).
	/// </summary>
	internal static class EHY
	{
		public static Dispatcher J(DispatcherObject uiElement)
		{
			return uiElement.Dispatcher;
		}
	}
}

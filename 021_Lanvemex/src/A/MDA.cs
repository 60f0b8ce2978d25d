using Lanvemex.Components.UI.UserControls;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: MDA.J(controller) is controller.Cleanup(). The print settings
	/// controller's Dispose calls it on itself, as its view model's Dispose calls its Cleanup.
	/// </summary>
	internal static class MDA
	{
		public static void J(PrintPropertiesController controller)
		{
			controller.Cleanup();
		}
	}
}

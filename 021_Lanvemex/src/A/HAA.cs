using Lanvemex.Components.Infrastructure;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: HAA.WH(viewModel) is viewModel.Cleanup(). The print settings
	/// controller (013 PrintPropertiesController) calls it on its view model in its Cleanup and
	/// its Unload, after detaching the view.
	/// </summary>
	internal static class HAA
	{
		public static void WH(ICleanup viewModel)
		{
			viewModel.Cleanup();
		}
	}
}

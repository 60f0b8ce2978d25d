/*
 * Supplies the start-up messages and captions as static string properties. Every getter asks one
 * shared ResourceManager for its key on each read, so the text follows the current UI culture at
 * that moment. A key absent from the resources yields null, not an exception.
 */
namespace Lanvemex
{
	using System.Resources;

	/// <summary>
	///     The messages of the main application's start, read from KnownResources.resx.
	/// </summary>
	internal static class KnownResources
	{
		/// <summary>
		/// The base name must equal the embedded resource's namespace-qualified name, or every
		/// getter below fails on first use.
		/// </summary>
		private static readonly ResourceManager ResourceManager = new ResourceManager("Lanvemex.KnownResources", typeof(KnownResources).Assembly);

		internal static string Error_Caption => ResourceManager.GetString("Error_Caption");

		internal static string Message_ConfigurationFileWriteProtected => ResourceManager.GetString("Message_ConfigurationFileWriteProtected");

		internal static string Message_ApplicationTerminated_Featureless_1852 => ResourceManager.GetString("Message_ApplicationTerminated_Featureless_1852");

		internal static string Message_WrongDotNetVersion_Head_1912 => ResourceManager.GetString("Message_WrongDotNetVersion_Head_1912");

		internal static string Message_WrongUasConfiguration_1885 => ResourceManager.GetString("Message_WrongUasConfiguration_1885");

		internal static string Error_Copy_lanvemex_dat_text => ResourceManager.GetString("Error_Copy_lanvemex_dat_text");

		internal static string Error_Copy_lanvemex_dat_message => ResourceManager.GetString("Error_Copy_lanvemex_dat_message");

		internal static string Error_TwoInstancesRunning => ResourceManager.GetString("Error_TwoInstancesRunning");
	}
}

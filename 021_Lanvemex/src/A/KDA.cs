using System.Windows.Controls;

namespace A
{
	/// <summary>
	/// Constructor proxy of the obfuscator: KDA.J() is new PrintSetupControl(), the print setup
	/// view that the print settings controller (013 PrintPropertiesController.InitViewModel) shows
	/// in its second mode, beside the print settings view of the first.
	/// </summary>
	internal static class KDA
	{
		public static UserControl J()
		{
			return new PrintSetupControl();
		}
	}
}

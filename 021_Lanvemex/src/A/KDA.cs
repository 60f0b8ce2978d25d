using System.Windows.Controls;

namespace A
{
	/// <summary>
	/// Constructor proxy of the obfuscator: KDA.J() is new CustomerLayoutControl(), the customer
	/// layout view that the print settings controller (013 PrintPropertiesController.InitViewModel)
	/// shows in its customer layout mode: it stands in the controller's own namespace and handles
	/// its keys as the print settings view of the other modes does.
	/// </summary>
	internal static class KDA
	{
		public static UserControl J()
		{
			return new Lanvemex.Components.UI.UserControls.CustomerLayoutControl();
		}
	}
}

using System;
using System.Windows;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: PNP.J(component, locator) is
	/// Application.LoadComponent(component, locator), the load of the control's own XAML that the
	/// generated InitializeComponent of PrintSetupControl makes with the Uri it has just built.
	/// </summary>
	internal static class PNP
	{
		public static void J(object component, Uri resourceLocator)
		{
			Application.LoadComponent(component, resourceLocator);
		}
	}
}

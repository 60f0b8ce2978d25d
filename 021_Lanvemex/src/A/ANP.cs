using System;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: ANP.J(path, kind) is new Uri(path, kind), the resource locator
	/// that the generated InitializeComponent of PrintSetupControl builds from the component path
	/// of its XAML before loading it.
	/// </summary>
	internal static class ANP
	{
		public static Uri J(string uriString, UriKind uriKind)
		{
			return new Uri(uriString, uriKind);
		}
	}
}

using Microsoft.Win32;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: CRT.J(key, name, value) is key.SetValue(name, value):
	/// CopyDeployment sets each key's default value (name string.Empty).
	/// </summary>
	internal static class CRT
	{
		public static void J(RegistryKey key, string name, string value)
		{
			key.SetValue(name, value);
		}
	}
}

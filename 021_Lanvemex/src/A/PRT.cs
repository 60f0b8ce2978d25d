using Microsoft.Win32;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: PRT.J(key, name) is key.CreateSubKey(name): "Each key is opened or
	/// created under the current user" (CopyDeployment).
	/// </summary>
	internal static class PRT
	{
		public static RegistryKey J(RegistryKey key, string name)
		{
			return key.CreateSubKey(name);
		}
	}
}

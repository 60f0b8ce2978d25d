using Microsoft.Win32;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: HRT.J(key) is key.Close(): CopyDeployment closes each registry key
	/// before opening the next.
	/// </summary>
	internal static class HRT
	{
		public static void J(RegistryKey key)
		{
			key.Close();
		}
	}
}

using System.IO;
using System.Security.AccessControl;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: MXT.J(directory, security) is
	/// directory.SetAccessControl(security): "The modified security descriptor takes effect only when
	/// it is written back here".
	/// </summary>
	internal static class MXT
	{
		public static void J(DirectoryInfo directory, DirectorySecurity security)
		{
			directory.SetAccessControl(security);
		}
	}
}

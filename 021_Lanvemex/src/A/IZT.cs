using System.Windows.Forms;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: IZT.J() is Application.ExecutablePath, the program's file:
	/// CopyDeployment writes it, with what follows it, as registry default values (the "path returned
	/// by IZT combined with a fixed suffix").
	/// </summary>
	internal static class IZT
	{
		public static string J()
		{
			return Application.ExecutablePath;
		}
	}
}

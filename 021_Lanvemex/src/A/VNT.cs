using System.Data.Common;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: VNT.J(command, text) sets command.CommandText: CopyDeployment
	/// assembles each command's text piece by piece (DNT reads it back).
	/// </summary>
	internal static class VNT
	{
		public static void J(DbCommand command, string text)
		{
			command.CommandText = text;
		}
	}
}

using System.Data.Common;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: DNT.J(command) is command.CommandText: CopyDeployment assembles
	/// each command's text piece by piece, reading it and setting it back through VNT.
	/// </summary>
	internal static class DNT
	{
		public static string J(DbCommand command)
		{
			return command.CommandText;
		}
	}
}

using System.Data.Common;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: JNT.J(connection) is connection.CreateCommand(): each of
	/// CopyDeployment's three table-creation commands.
	/// </summary>
	internal static class JNT
	{
		public static DbCommand J(DbConnection connection)
		{
			return connection.CreateCommand();
		}
	}
}

using System.Data.Common;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: YNT.J(connection) is connection.BeginTransaction(): "All three
	/// table-creation commands run in one transaction" (CopyDeployment).
	/// </summary>
	internal static class YNT
	{
		public static DbTransaction J(DbConnection connection)
		{
			return connection.BeginTransaction();
		}
	}
}

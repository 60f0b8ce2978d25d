using System.Data.Common;
using System.Data.SqlServerCe;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: TNT.J(connectionString) is new SqlCeConnection(connectionString):
	/// the connection CopyDeployment opens on the element database its engine created.
	/// </summary>
	internal static class TNT
	{
		public static DbConnection J(string connectionString)
		{
			return new SqlCeConnection(connectionString);
		}
	}
}

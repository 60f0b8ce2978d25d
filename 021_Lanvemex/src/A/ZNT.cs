using System.Data.SqlServerCe;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: ZNT.J(connectionString) is new SqlCeEngine(connectionString): "The
	/// engine creates the database file" (CopyDeployment).
	/// </summary>
	internal static class ZNT
	{
		public static SqlCeEngine J(string connectionString)
		{
			return new SqlCeEngine(connectionString);
		}
	}
}

using System.Data.Common;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: BXT.J(connection) is connection.Dispose(): the last of
	/// CopyDeployment's cleanup of the element database connection, after the transaction's Dispose and
	/// the Close.
	/// </summary>
	internal static class BXT
	{
		public static void J(DbConnection connection)
		{
			connection.Dispose();
		}
	}
}

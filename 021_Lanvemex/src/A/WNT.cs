using System.Data.Common;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: WNT.J(connection) is connection.Close(): CopyDeployment's cleanup
	/// of the element database connection, before its Dispose (BXT).
	/// </summary>
	internal static class WNT
	{
		public static void J(DbConnection connection)
		{
			connection.Close();
		}
	}
}

using System.Data.Common;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: RNT.J(connection) is connection.Open(): "The connection is opened
	/// separately from the engine" (CopyDeployment).
	/// </summary>
	internal static class RNT
	{
		public static void J(DbConnection connection)
		{
			connection.Open();
		}
	}
}

using System.Data.Common;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: HNT.J(transaction) is transaction.Dispose(): CopyDeployment's
	/// cleanup after both the commit and the rollback path.
	/// </summary>
	internal static class HNT
	{
		public static void J(DbTransaction transaction)
		{
			transaction.Dispose();
		}
	}
}

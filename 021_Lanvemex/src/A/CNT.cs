using System.Data.Common;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: CNT.J(transaction) is transaction.Rollback(): CopyDeployment's
	/// catch of a DbException, after which "the database file remains without the tables".
	/// </summary>
	internal static class CNT
	{
		public static void J(DbTransaction transaction)
		{
			transaction.Rollback();
		}
	}
}

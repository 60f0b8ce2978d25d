using System.Data.Common;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: PNT.J(transaction) is transaction.Commit(): "Commit happens only
	/// after all three commands succeed" (CopyDeployment).
	/// </summary>
	internal static class PNT
	{
		public static void J(DbTransaction transaction)
		{
			transaction.Commit();
		}
	}
}

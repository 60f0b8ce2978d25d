using Lanvemex.Components.Data;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: VSN.J(transactionManager) is transactionManager.StartTask(): SearchAndReplace
	/// says building the replacement "runs inside a transaction that is closed at the end", the end
	/// being MFN.J (CloseTask).
	/// </summary>
	internal static class VSN
	{
		public static void J(ITransactionManager transactionManager)
		{
			transactionManager.StartTask();
		}
	}
}

using Lanvemex.Components.Data;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: MFN.J(transactionManager) is transactionManager.CloseTask(): it
	/// ends the replacement build that SearchAndReplace opened with VSN.J (StartTask).
	/// </summary>
	internal static class MFN
	{
		public static void J(ITransactionManager transactionManager)
		{
			transactionManager.CloseTask();
		}
	}
}

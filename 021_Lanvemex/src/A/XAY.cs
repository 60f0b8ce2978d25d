using System;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: XAY.J(exception) is exception.Message: the "Detailed error" of
	/// TableItemRefRackingCorrection's file report, the error lines of CopyDeployment and StrongNameValidator.
	/// </summary>
	internal static class XAY
	{
		public static string J(Exception exception)
		{
			return exception.Message;
		}
	}
}

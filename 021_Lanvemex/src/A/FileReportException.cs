using System;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: FileReportException.WWW(message) is new NotSupportedException(message),
	/// which PrintItemsPresenter.Save throws for a version it has no writer for, as the other layouts
	/// (DefaultLayout, CustomerLayout) and CZQ do.
	/// </summary>
	internal static class FileReportException
	{
		public static Exception WWW(string message)
		{
			return new NotSupportedException(message);
		}
	}
}

using System;
using System.IO;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: XXT.J() is new FileNotFoundException(): "A missing source archive
	/// is raised as an exception so that it takes the same logging and failure path as any other error"
	/// (CopyDeployment).
	/// </summary>
	internal static class XXT
	{
		public static Exception J()
		{
			return new FileNotFoundException();
		}
	}
}

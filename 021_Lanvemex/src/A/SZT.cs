using System;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: SZT.J(text) is Console.Write(text): the first line of
	/// CopyDeployment's carrying over of an older version's settings, ended by the report that follows.
	/// </summary>
	internal static class SZT
	{
		public static void J(string text)
		{
			Console.Write(text);
		}
	}
}

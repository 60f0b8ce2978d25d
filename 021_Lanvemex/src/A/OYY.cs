using System;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: OYY.J() is new NotSupportedException(): the second stitch lengths'
	/// GetWriteable through the first stitch length's interface "always throws", as does the console
	/// window's Clear ("not supported; any call throws").
	/// </summary>
	internal static class OYY
	{
		public static Exception J()
		{
			return new NotSupportedException();
		}
	}
}

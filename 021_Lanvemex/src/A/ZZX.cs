using System.IO;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: ZZX.J() is new MemoryStream(): ShapeToForm encodes its PNG thumbnail into it, then stores its bytes
	/// (XZX).
	/// </summary>
	internal static class ZZX
	{
		public static MemoryStream J()
		{
			return new MemoryStream();
		}
	}
}

using System.Windows.Media.Imaging;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: UOQ.J(bitmap, path) is bitmap.SaveToFile(path) (004
	/// BitmapSourceExtension), the tree's one member that writes a BitmapSource to a file;
	/// PatternMetaData (A) calls it when a custom thumbnail is set.
	/// </summary>
	internal static class UOQ
	{
		public static void J(BitmapSource bitmap, string path)
		{
			bitmap.SaveToFile(path);
		}
	}
}

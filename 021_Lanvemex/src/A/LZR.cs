using System.Windows;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: LZR.J(application, key) is application.TryFindResource(key): BrushMapping.FindDrawing, whose callers take a missing drawing (null) as none.
	/// </summary>
	internal static class LZR
	{
		public static object J(Application application, object resourceKey)
		{
			return application.TryFindResource(resourceKey);
		}
	}
}

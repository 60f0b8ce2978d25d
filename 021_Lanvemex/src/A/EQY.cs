using System.Windows;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: EQY.J() is Application.Current: BrushMapping.FindDrawing looks its drawing resources up in the application (LZR).
	/// </summary>
	internal static class EQY
	{
		public static Application J()
		{
			return Application.Current;
		}
	}
}

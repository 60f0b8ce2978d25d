using System;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: QUJ.J(item) is item.Dispose(). The readable copies of the same code
	/// close the drawing context with a using block (010 ColorOption.RenderBitmap) where BrushExtension
	/// calls QUJ.J(context) in its finally block, and end a foreach where the obfuscated copies dispose
	/// their enumerator.
	/// </summary>
	internal static class QUJ
	{
		public static void J(IDisposable item)
		{
			item.Dispose();
		}
	}
}

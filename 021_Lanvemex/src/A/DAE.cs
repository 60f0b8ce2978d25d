using System.Windows.Media;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: DAE.J(context) is context.Close(): ShapeToForm ends each thumbnail drawing before it renders the visual,
	/// as the readable drawings close their DrawingContext.
	/// </summary>
	internal static class DAE
	{
		public static void J(DrawingContext context)
		{
			context.Close();
		}
	}
}

using Lanvemex.Components.Business;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: KJE.J(context, mode) is context.CurrentWorkingMode = mode: ShapeToForm's CreateForm fills its new context.
	/// </summary>
	internal static class KJE
	{
		public static void J(OVV context, FormCreationWorkingMode mode)
		{
			context.CurrentWorkingMode = mode;
		}
	}
}

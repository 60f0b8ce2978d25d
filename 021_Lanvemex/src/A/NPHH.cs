using Lanvemex.Components.Business;
using Lanvemex.Components.Data.PatternData.Shape;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: NPHH.J(converter, shape, element, mode) is converter.CreateForm(shape, element, mode): ShapeToForm's
	/// BeginCreateForm of an element runs it as a task, as its other Begin forms run their CreateForm.
	/// </summary>
	internal static class NPHH
	{
		public static bool J(IShapeToForm converter, ISingleShape shape, IShapeElement element, FormCreationWorkingMode mode)
		{
			return converter.CreateForm(shape, element, mode);
		}
	}
}

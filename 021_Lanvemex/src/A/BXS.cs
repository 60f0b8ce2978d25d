using Lanvemex.Components.Business;
using Lanvemex.Components.Data.PatternData.Shape;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: BXS.J(shapeToForm, singleShape, mode) is
	/// shapeToForm.CreateForm(singleShape, mode): SingleShapeBusiness.ShapeUpdate.cs rebuilds the form and reads its errors (OXS)
	/// right after the call, which the synchronous CreateForm has ready and BeginCreateForm not yet.
	/// </summary>
	internal static class BXS
	{
		public static bool J(IShapeToForm shapeToForm, ISingleShape singleShape, FormCreationWorkingMode mode)
		{
			return shapeToForm.CreateForm(singleShape, mode);
		}
	}
}

using Lanvemex.Components.Business;
using Lanvemex.Components.Infrastructure;
using System.Collections.Generic;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: OXS.J(shapeToForm) is shapeToForm.Errors: SingleShapeBusiness.ShapeUpdate.cs enumerates it
	/// (UXS) as IEvidenceMessageBase after the form creation and publishes each to the output window
	/// ("Each diagnostic from the form creation is published to the output window").
	/// </summary>
	internal static class OXS
	{
		public static IEnumerable<IEvidenceMessageBase> J(IShapeToForm shapeToForm)
		{
			return shapeToForm.Errors;
		}
	}
}

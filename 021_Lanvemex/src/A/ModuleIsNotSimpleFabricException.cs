using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData;
using Lanvemex.Components.Data.PatternData.KnittingElement;
using Lanvemex.Components.Infrastructure;
using Lanvemex.Vision.Exceptions;

namespace A
{
	/// <summary>
	/// A message of the shape rasterizer's action shape piece (RasterizeShapeElement's Unfold): a section's knitting
	/// element is not a fabric, so no module is cut from it.
	/// </summary>
	internal sealed class ModuleIsNotSimpleFabricException : EvidenceMessage
	{
		public ModuleIsNotSimpleFabricException(Key16 sectionKey, KnittingElementTypes elementType, UnionKeyOrId element)
			: base("ShapeRasterizer", EVIDENCE_MESSAGE_CODE.NOT_OK)
		{
			Params = new object[] { sectionKey.Key, elementType, element };
			UserMessage = string.Format("The knitting element {2} of the section {0} is a {1}, not a fabric.", sectionKey.Key, elementType, element);
		}
	}
}

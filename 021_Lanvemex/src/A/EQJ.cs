using Lanvemex.Components.Infrastructure;
using Lanvemex.Vision.Exceptions;

namespace A
{
	/// <summary>
	/// A shape element of a kind the single shape's rasterizer (RasterizeSingleShape.AddElement) doesn't take, which it
	/// drops.
	/// </summary>
	internal sealed class EQJ : EvidenceMessage
	{
		public EQJ()
			: base("ShapeRasterizer", EVIDENCE_MESSAGE_CODE.NOT_OK)
		{
			Params = new object[0];
			UserMessage = "A shape element of an unknown kind is left out.";
		}
	}
}

using Lanvemex.Components.Infrastructure;
using Lanvemex.Vision.Exceptions;

namespace Lanvemex.Components.Native
{
	/// <summary>
	/// Reported where a shape walks out of the shape grid: the shape's type and line key and the
	/// grid position it reached, which the shape manager ignores.
	/// </summary>
	internal sealed class ShapeIndexesWarning : EvidenceMessage
	{
		public ShapeIndexesWarning(ushort shapeType, ushort lineKey, int x, int y)
			: base("Shape", EVIDENCE_MESSAGE_CODE.NOT_OK)
		{
			Params = new object[] { shapeType, lineKey, x, y };
		}
	}
}

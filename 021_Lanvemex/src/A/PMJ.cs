using Lanvemex.Components.Infrastructure;
using Lanvemex.Vision.Exceptions;
using System;

namespace A
{
	/// <summary>
	/// A range attribute whose knitting element gives no data: the attribute's key and the element's id.
	/// </summary>
	internal sealed class PMJ : EvidenceMessage
	{
		public PMJ(ushort rangeKey, Guid element)
			: base("ShapeRasterizer", EVIDENCE_MESSAGE_CODE.NOT_OK)
		{
			Params = new object[] { rangeKey, element };
			UserMessage = string.Format("Range attribute {0}: the knitting element {1} has no data.", rangeKey, element);
		}
	}
}

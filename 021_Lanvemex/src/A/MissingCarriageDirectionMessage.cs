/*
 * Builds an EvidenceMessage saying that a carriage direction must be defined before a knitting
 * element with connection points can be evaluated. One constructor takes a single location and the
 * other takes a sequence of locations. Both keep the source only through a WeakReference and fill
 * no argument slot.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Lanvemex.Components.Infrastructure;

namespace A
{
	public sealed class MissingCarriageDirectionMessage : EvidenceMessage
	{
		private const string Format = "To evaluate a knitting element with connection points a carriage direction has to be defined";

		public MissingCarriageDirectionMessage(object source, string location) : base(HUJ.J(249847), (Enum)(VisionEvidenceType)CUJ.J(434448), null)
		{
			WNWH.J(this, new object[CUJ.J(434452)]);
			GXWH.J(this, HUJ.J(240066));
			KXWH.J(this, CUJ.J(434456) != 0);
			MXWH.J(this, new WeakReference<object>(source));
			QXWH.J(this, location);
		}

		public MissingCarriageDirectionMessage(object source, IEnumerable<string> locations) : base(HUJ.J(249847), (Enum)(VisionEvidenceType)CUJ.J(434460), null)
		{
			WNWH.J(this, new object[CUJ.J(434464)]);
			GXWH.J(this, HUJ.J(240066));
			KXWH.J(this, CUJ.J(434468) != 0);
			MXWH.J(this, new WeakReference<object>(source));
			// The locations are copied with ToArray, so the sequence is enumerated exactly once,
			// here; a null sequence throws ArgumentNullException.
			HNWH.J(this, locations.ToArray());
		}
	}
}

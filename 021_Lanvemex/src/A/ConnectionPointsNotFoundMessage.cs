/*
 * Builds an EvidenceMessage reporting that not every valid position of a knitting element with
 * connection points could be found in the pattern. One constructor ties the message to a single
 * location string and the other to a sequence of locations. Both constructors keep the source
 * object only through a WeakReference, so the message does not keep that object alive.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Lanvemex.Components.Infrastructure;

namespace A
{
	public sealed class ConnectionPointsNotFoundMessage : EvidenceMessage
	{
		private const string Format = "Not all valid positions of a knitting element with connection points could be found in the pattern";

		public ConnectionPointsNotFoundMessage(object source, string location) : base(HUJ.J(249847), (VisionEvidenceType)CUJ.J(434472), null)
		{
			WNWH.J(this, new object[CUJ.J(434476)]);
			GXWH.J(this, HUJ.J(240252));
			KXWH.J(this, CUJ.J(434480) != 0);
			MXWH.J(this, new WeakReference<object>(source));
			QXWH.J(this, location);
		}

		public ConnectionPointsNotFoundMessage(object source, IEnumerable<string> locations) : base(HUJ.J(249847), (VisionEvidenceType)CUJ.J(434484), null)
		{
			WNWH.J(this, new object[CUJ.J(434488)]);
			GXWH.J(this, HUJ.J(240252));
			KXWH.J(this, CUJ.J(434492) != 0);
			MXWH.J(this, new WeakReference<object>(source));
			// ToArray reads the caller's sequence once, at construction, so later changes to that
			// collection are not seen; a null sequence makes ToArray throw ArgumentNullException.
			HNWH.J(this, locations.ToArray());
		}
	}
}

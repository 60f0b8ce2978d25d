/*
 * Parameterless message: no row repeat symbol was found for knitting out on the right of the inner
 * group in the knit-in-before-start element.
 */
using System;
using Lanvemex.Components.Infrastructure;

namespace A
{
	public sealed class MissingKnitOutRightInnerRepeatMessage : EvidenceMessage
	{
		private const string Format = "Kein Reihenwiederholungssymbol für Ausstricken rechts der inneren Gruppe im Strickelement für Einstricken vor Anfang gefunden.";

		public MissingKnitOutRightInnerRepeatMessage() : base(HUJ.J(243180), (TNJ)CUJ.J(434144), null)
		{
			WNWH.J(this, new object[CUJ.J(434148)]);
			GXWH.J(this, HUJ.J(246739));
			KXWH.J(this, CUJ.J(434152) != 0);
		}
	}
}

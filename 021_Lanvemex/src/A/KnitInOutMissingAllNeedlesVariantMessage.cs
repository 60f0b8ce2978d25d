/*
 * Reports that the knitting element chosen for knit-in/knit-out rows has no 'all needles'
 * technique variant. The German text asks the user to select the variant and restart technique
 * processing. No argument slot is filled.
 */
using System;
using Lanvemex.Components.Infrastructure;

namespace A
{
	public sealed class KnitInOutMissingAllNeedlesVariantMessage : EvidenceMessage
	{
		private const string Format = "Das ausgewählte Strickelement für Ein/Ausstrickreihen enthält keine Variante für die Stricktechnik 'alle Nadeln'!\nWählen Sie die gewünschte Variante aus und starten Sie die Technikbearbeitung erneut";

		public KnitInOutMissingAllNeedlesVariantMessage() : base(HUJ.J(247249), (HZJ)CUJ.J(434212), null)
		{
			WNWH.J(this, new object[CUJ.J(434216)]);
			GXWH.J(this, HUJ.J(247737));
			KXWH.J(this, CUJ.J(434220) != 0);
		}
	}
}

/*
 * Reports that the knitting element chosen for knit-in/knit-out rows has no '1x1' technique
 * variant. The German text asks the user to select that variant and run technique processing
 * again. No argument slot is filled.
 */
using System;
using Lanvemex.Components.Infrastructure;

namespace A
{
	public sealed class KnitInOutMissing1x1VariantMessage : EvidenceMessage
	{
		private const string Format = "Das ausgewählte Strickelement für Ein/Ausstrickreihen enthält keine Variante für die Stricktechnik '1x1'!\nWählen Sie die gewünschte Variante aus und starten Sie die Technikbearbeitung erneut";

		public KnitInOutMissing1x1VariantMessage() : base(HUJ.J(247249), (HZJ)CUJ.J(434200), null)
		{
			WNWH.J(this, new object[CUJ.J(434204)]);
			GXWH.J(this, HUJ.J(247355));
			KXWH.J(this, CUJ.J(434208) != 0);
		}
	}
}

/*
 * Reports, for knit-in/knit-out processing, that an M1plus module with a given Guid is not
 * supported. The constructor boxes the Guid into the argument array for WNWH.J and keeps it in
 * Substitude. The message text comes from the same HUJ.J argument that the other
 * unsupported-module messages use.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Lanvemex.Components.Infrastructure;

namespace A
{
	public sealed class KnitInOutUnsupportedModuleMessage : EvidenceMessage
	{
		private const string Format = "M1plus module {0} not supported";

		/// <summary>
		/// Backing field for Substitude; because the setter is private, the value stays fixed after
		/// construction.
		/// </summary>
		private Guid substitudeValue;

		public Guid Substitude
		{
			[CompilerGenerated]
			get
			{
				return substitudeValue;
			}
			[CompilerGenerated]
			private set
			{
				substitudeValue = value;
			}
		}

		public KnitInOutUnsupportedModuleMessage(Guid substitude) : base(HUJ.J(247249), (HZJ)CUJ.J(434224), null)
		{
			KnitInOutUnsupportedModuleMessage message = this;
			object[] array = new object[CUJ.J(434228)];
			array[CUJ.J(434232)] = substitude;
			WNWH.J(message, array);
			Substitude = substitude;
			GXWH.J(this, HUJ.J(239996));
			KXWH.J(this, CUJ.J(434236) != 0);
		}
	}
}

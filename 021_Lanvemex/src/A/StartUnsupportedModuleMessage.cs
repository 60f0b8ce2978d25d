/*
 * Reports, for the start section, that an M1plus module with a given Guid is not supported. The
 * Guid is boxed into the argument array for WNWH.J and kept in Substitude. The text comes from the
 * same HUJ.J argument that the other unsupported-module messages use.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Lanvemex.Components.Infrastructure;

namespace A
{
	public sealed class StartUnsupportedModuleMessage : EvidenceMessage
	{
		private const string Format = "M1plus module {0} not supported";

		/// <summary>
		/// Backing field for Substitude, written once by the constructor.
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

		public StartUnsupportedModuleMessage(Guid substitude) : base(HUJ.J(243180), (TNJ)CUJ.J(434168), null)
		{
			StartUnsupportedModuleMessage message = this;
			object[] array = new object[CUJ.J(434172)];
			array[CUJ.J(434176)] = substitude;
			WNWH.J(message, array);
			Substitude = substitude;
			GXWH.J(this, HUJ.J(239996));
			KXWH.J(this, CUJ.J(434180) != 0);
		}
	}
}

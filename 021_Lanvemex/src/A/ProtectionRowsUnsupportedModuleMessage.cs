/*
 * Reports, for protection-row processing, that an M1plus module with a given Guid is not
 * supported. The Guid is boxed into the argument array for WNWH.J and kept in Substitude. The text
 * comes from the same HUJ.J argument that the other unsupported-module messages use.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Lanvemex.Components.Infrastructure;

namespace A
{
	public sealed class ProtectionRowsUnsupportedModuleMessage : EvidenceMessage
	{
		private const string Format = "M1plus module {0} not supported";

		/// <summary>
		/// Backing field for Substitude; the private setter limits writes to the constructor.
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

		public ProtectionRowsUnsupportedModuleMessage(Guid substitude) : base(HUJ.J(249088), (MZJ)CUJ.J(434432), null)
		{
			ProtectionRowsUnsupportedModuleMessage message = this;
			object[] array = new object[CUJ.J(434436)];
			array[CUJ.J(434440)] = substitude;
			WNWH.J(message, array);
			Substitude = substitude;
			GXWH.J(this, HUJ.J(239996));
			KXWH.J(this, CUJ.J(434444) != 0);
		}
	}
}

using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Lanvemex.Components.Infrastructure;

namespace A
{
	/// <summary>
	/// Reports, for yarn carrier processing, that an M1plus module with a given Guid is not
	/// supported, and passes the base a PatternErrorCodes value. The Guid is boxed into the
	/// argument array for WNWH.J and kept in Substitude. The text comes from the same HUJ.J
	/// argument that the other unsupported-module messages use.
	/// </summary>
	public sealed class YarnCarrierUnsupportedModuleMessage : EvidenceMessage
	{
		private const string Format = "M1plus module {0} not supported";

		/// <summary>
		/// Backing field for Substitude; because the setter is private, the constructor is the only
		/// writer.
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

		public YarnCarrierUnsupportedModuleMessage(Guid substitude) : base(HUJ.J(248657), (Lanvemex.Vision.Components.Pattern.KnittingElements.PatternErrorCodes)CUJ.J(434336), null)
		{
			YarnCarrierUnsupportedModuleMessage message = this;
			object[] array = new object[CUJ.J(434340)];
			array[CUJ.J(434344)] = substitude;
			WNWH.J(message, array);
			Substitude = substitude;
			GXWH.J(this, HUJ.J(239996));
			KXWH.J(this, CUJ.J(434348) != 0);
		}
	}
}

/*
 * Reports that one yarn carrier cannot be knitted to the opposite side because another yarn
 * carrier is blocking it. The constructor writes both carrier names into the argument array, at
 * slots given by CUJ.J, before calling WNWH.J. It also keeps the two names in YarnCarrier1 and
 * YarnCarrier2, and passes the base a PatternErrorCodes value.
 */
using System;
using System.Runtime.CompilerServices;
using Lanvemex.Components.Infrastructure;

namespace A
{
	public sealed class YarnCarrierBlockedMessage : EvidenceMessage
	{
		private const string Format = "Yarncarrier {0} cannot knitted to opposite because blocking of yarncarrier {1}";

		/// <summary>
		/// Backing field for YarnCarrier1, the carrier that cannot be moved, written once in the
		/// constructor.
		/// </summary>
		private string yarnCarrier1Value;

		/// <summary>
		/// Backing field for YarnCarrier2, the blocking carrier, written once in the constructor.
		/// </summary>
		private string yarnCarrier2Value;

		public string YarnCarrier1
		{
			[CompilerGenerated]
			get
			{
				return yarnCarrier1Value;
			}
			[CompilerGenerated]
			private set
			{
				yarnCarrier1Value = value;
			}
		}

		public string YarnCarrier2
		{
			[CompilerGenerated]
			get
			{
				return yarnCarrier2Value;
			}
			[CompilerGenerated]
			private set
			{
				yarnCarrier2Value = value;
			}
		}

		public YarnCarrierBlockedMessage(string yarnCarrier1, string yarnCarrier2) : base(HUJ.J(248657), (Lanvemex.Vision.Components.Pattern.KnittingElements.PatternErrorCodes)CUJ.J(434316), null)
		{
			YarnCarrierBlockedMessage message = this;
			object[] array = new object[CUJ.J(434320)];
			array[CUJ.J(434324)] = yarnCarrier1;
			array[CUJ.J(434328)] = yarnCarrier2;
			WNWH.J(message, array);
			YarnCarrier1 = yarnCarrier1;
			YarnCarrier2 = yarnCarrier2;
			GXWH.J(this, HUJ.J(248725));
			KXWH.J(this, CUJ.J(434332) != 0);
		}
	}
}

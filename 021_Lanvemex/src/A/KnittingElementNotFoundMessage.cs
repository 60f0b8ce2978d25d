/*
 * Reports that the knitting element with a given Guid was not found, and passes its code to the
 * base as a PatternErrorCodes value. The id is boxed into the argument array for WNWH.J and is
 * also stored in Id.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Lanvemex.Components.Infrastructure;

namespace A
{
	public sealed class KnittingElementNotFoundMessage : EvidenceMessage
	{
		private const string Format = "Knitting element {0} not found";

		/// <summary>
		/// Backing field for Id; only the constructor sets it, through the private setter.
		/// </summary>
		private Guid idValue;

		public Guid Id
		{
			[CompilerGenerated]
			get
			{
				return idValue;
			}
			[CompilerGenerated]
			private set
			{
				idValue = value;
			}
		}

		public KnittingElementNotFoundMessage(Guid id) : base(HUJ.J(248657), (Lanvemex.Vision.Components.Pattern.KnittingElements.PatternErrorCodes)CUJ.J(434300), null)
		{
			KnittingElementNotFoundMessage message = this;
			object[] array = new object[CUJ.J(434304)];
			array[CUJ.J(434308)] = id;
			WNWH.J(message, array);
			Id = id;
			GXWH.J(this, HUJ.J(248664));
			KXWH.J(this, CUJ.J(434312) != 0);
		}
	}
}

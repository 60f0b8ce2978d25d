/*
 * Reports that the knitting element for knit-in/knit-out rows with a given Guid was not found. The
 * constructor boxes the id into the argument array for WNWH.J and also stores it in Id, so the id
 * can be read from either place.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Lanvemex.Components.Infrastructure;

namespace A
{
	public sealed class KnitInOutElementNotFoundMessage : EvidenceMessage
	{
		private const string Format = "Knitting element {0} for knitinout rows not found";

		/// <summary>
		/// Backing field for Id; the constructor is the only code that writes it.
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

		public KnitInOutElementNotFoundMessage(Guid id) : base(HUJ.J(247249), (HZJ)CUJ.J(434184), null)
		{
			KnitInOutElementNotFoundMessage message = this;
			object[] array = new object[CUJ.J(434188)];
			array[CUJ.J(434192)] = id;
			WNWH.J(message, array);
			Id = id;
			GXWH.J(this, HUJ.J(247256));
			KXWH.J(this, CUJ.J(434196) != 0);
		}
	}
}

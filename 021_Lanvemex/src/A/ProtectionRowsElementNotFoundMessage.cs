/*
 * Reports that the knitting element for protection rows with a given Guid was not found. The
 * constructor boxes the id into the argument array for WNWH.J and also stores it in Id, so the id
 * can be read from either place.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Lanvemex.Components.Infrastructure;

namespace A
{
	public sealed class ProtectionRowsElementNotFoundMessage : EvidenceMessage
	{
		private const string Format = "Knitting element {0} for protection rows not found";

		/// <summary>
		/// Backing field for Id; only the constructor writes it.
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

		public ProtectionRowsElementNotFoundMessage(Guid id) : base(HUJ.J(249088), (MZJ)CUJ.J(434392), null)
		{
			ProtectionRowsElementNotFoundMessage message = this;
			object[] array = new object[CUJ.J(434396)];
			array[CUJ.J(434400)] = id;
			WNWH.J(message, array);
			Id = id;
			GXWH.J(this, HUJ.J(238997));
			KXWH.J(this, CUJ.J(434404) != 0);
		}
	}
}

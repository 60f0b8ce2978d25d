/*
 * Builds an EvidenceMessage saying that the time for a reverse system related yarn carrier run is
 * too short in a given row. Each constructor boxes the row number into the argument array for
 * WNWH.J and stores it in RowNumber. The source is held through a WeakReference, and either one
 * location or a copied sequence of locations is attached.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using Lanvemex.Components.Infrastructure;

namespace A
{
	public sealed class ReverseRunTooShortMessage : EvidenceMessage
	{
		private const string Format = "Time for reverse system related yarn carrier run is too short!";

		/// <summary>
		/// Backing field for RowNumber; it is written only through the private setter during
		/// construction.
		/// </summary>
		private int rowNumberValue;

		public int RowNumber
		{
			[CompilerGenerated]
			get
			{
				return rowNumberValue;
			}
			[CompilerGenerated]
			private set
			{
				rowNumberValue = value;
			}
		}

		public ReverseRunTooShortMessage(int rowNumber, object source, string location) : base(HUJ.J(249854), (PEJ)CUJ.J(434496), null)
		{
			ReverseRunTooShortMessage message = this;
			object[] array = new object[CUJ.J(434500)];
			array[CUJ.J(434504)] = rowNumber;
			WNWH.J(message, array);
			RowNumber = rowNumber;
			GXWH.J(this, HUJ.J(249861));
			KXWH.J(this, CUJ.J(434508) != 0);
			MXWH.J(this, new WeakReference<object>(source));
			QXWH.J(this, location);
		}

		/// <summary>
		/// Does the same as the single-location constructor but passes different CUJ.J arguments,
		/// and attaches a ToArray copy of the locations, which throws if the sequence is null.
		/// </summary>
		public ReverseRunTooShortMessage(int rowNumber, object source, IEnumerable<string> locations) : base(HUJ.J(249854), (PEJ)CUJ.J(434512), null)
		{
			ReverseRunTooShortMessage message = this;
			object[] array = new object[CUJ.J(434516)];
			array[CUJ.J(434520)] = rowNumber;
			WNWH.J(message, array);
			RowNumber = rowNumber;
			GXWH.J(this, HUJ.J(249861));
			KXWH.J(this, CUJ.J(434524) != 0);
			MXWH.J(this, new WeakReference<object>(source));
			HNWH.J(this, locations.ToArray());
		}
	}
}

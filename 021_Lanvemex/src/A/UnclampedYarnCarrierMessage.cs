/*
 * Builds an EvidenceMessage saying that a yarn carrier sits inside the clamping bed in a technical
 * row without being clamped. Each constructor writes both the yarn carrier and the boxed row
 * number into the argument array, at slots given by CUJ.J, before calling WNWH.J. It then stores
 * both values in properties. The source is held through a WeakReference, and one location or a
 * sequence of locations is attached.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using Lanvemex.Components.Infrastructure;

namespace A
{
	public sealed class UnclampedYarnCarrierMessage : EvidenceMessage
	{
		private const string Format = "Yarn carrier {0} is positioned within the clamping bed in technical row {1} without being clamped!";

		/// <summary>
		/// Backing field for YarnCarrier, set only during construction.
		/// </summary>
		private string yarnCarrierValue;

		/// <summary>
		/// Backing field for RowNumber, set only during construction.
		/// </summary>
		private int rowNumberValue;

		public string YarnCarrier
		{
			[CompilerGenerated]
			get
			{
				return yarnCarrierValue;
			}
			[CompilerGenerated]
			private set
			{
				yarnCarrierValue = value;
			}
		}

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

		public UnclampedYarnCarrierMessage(string yarnCarrier, int rowNumber, object source, string location) : base(HUJ.J(248883), (SZJ)CUJ.J(434352), null)
		{
			UnclampedYarnCarrierMessage message = this;
			// The array has to be filled before WNWH.J is called, because WNWH.J receives the
			// array itself; a slot written afterwards would not be part of that call.
			object[] array = new object[CUJ.J(434356)];
			array[CUJ.J(434360)] = yarnCarrier;
			array[CUJ.J(434364)] = rowNumber;
			WNWH.J(message, array);
			YarnCarrier = yarnCarrier;
			RowNumber = rowNumber;
			GXWH.J(this, HUJ.J(248890));
			KXWH.J(this, CUJ.J(434368) != 0);
			MXWH.J(this, new WeakReference<object>(source));
			QXWH.J(this, location);
		}

		/// <summary>
		/// Identical to the single-location constructor except for its CUJ.J arguments and the
		/// ToArray copy of locations; that copy enumerates the sequence once and throws on null.
		/// </summary>
		public UnclampedYarnCarrierMessage(string yarnCarrier, int rowNumber, object source, IEnumerable<string> locations) : base(HUJ.J(248883), (SZJ)CUJ.J(434372), null)
		{
			UnclampedYarnCarrierMessage message = this;
			object[] array = new object[CUJ.J(434376)];
			array[CUJ.J(434380)] = yarnCarrier;
			array[CUJ.J(434384)] = rowNumber;
			WNWH.J(message, array);
			YarnCarrier = yarnCarrier;
			RowNumber = rowNumber;
			GXWH.J(this, HUJ.J(248890));
			KXWH.J(this, CUJ.J(434388) != 0);
			MXWH.J(this, new WeakReference<object>(source));
			HNWH.J(this, locations.ToArray());
		}
	}
}

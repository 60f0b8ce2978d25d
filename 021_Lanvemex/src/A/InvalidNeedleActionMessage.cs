/*
 * Builds an EvidenceMessage for an invalid needle action in a system independent yarn carrier run,
 * carrying the affected row number. Each constructor boxes the row number into an argument array
 * for WNWH.J and also keeps it in RowNumber. The source is held through a WeakReference, and
 * either one location or a sequence of locations is attached.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using Lanvemex.Components.Infrastructure;

namespace A
{
	public sealed class InvalidNeedleActionMessage : EvidenceMessage
	{
		private const string Format = "Invalid needle action in system independent yarn carrier run!";

		/// <summary>
		/// Backing field for RowNumber; the setter is private, so only the constructors write it.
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

		public InvalidNeedleActionMessage(int rowNumber, object source, string location) : base(HUJ.J(249854), (PEJ)CUJ.J(434528), null)
		{
			InvalidNeedleActionMessage message = this;
			object[] array = new object[CUJ.J(434532)];
			array[CUJ.J(434536)] = rowNumber;
			WNWH.J(message, array);
			RowNumber = rowNumber;
			GXWH.J(this, HUJ.J(249986));
			KXWH.J(this, CUJ.J(434540) != 0);
			MXWH.J(this, new WeakReference<object>(source));
			QXWH.J(this, location);
		}

		/// <summary>
		/// Follows the same steps as the single-location constructor but passes different CUJ.J
		/// arguments, and copies the locations sequence with ToArray before handing it on.
		/// </summary>
		public InvalidNeedleActionMessage(int rowNumber, object source, IEnumerable<string> locations) : base(HUJ.J(249854), (PEJ)CUJ.J(434544), null)
		{
			InvalidNeedleActionMessage message = this;
			object[] array = new object[CUJ.J(434548)];
			array[CUJ.J(434552)] = rowNumber;
			WNWH.J(message, array);
			RowNumber = rowNumber;
			GXWH.J(this, HUJ.J(249986));
			KXWH.J(this, CUJ.J(434556) != 0);
			MXWH.J(this, new WeakReference<object>(source));
			HNWH.J(this, locations.ToArray());
		}
	}
}

namespace FormulaBrowser.DataClasses
{
	using System.Diagnostics.CodeAnalysis;
	using JetBrains.Annotations;
	using System.Linq;
	using System.Runtime.CompilerServices;

	using Lanvemex.Components.Data;
	using Lanvemex.Components.Data.PatternData.Tables;
	using Lanvemex.Vision.Data.PatternData.Tables;

	/// <summary>
	/// An implementation of a reference to a table of carriageSpeeds.
	/// </summary>
	internal sealed class RefCarriageSpeedTable : TableRefParameterBase<ITableItemRefCarriageSpeed>, ITableRefCarriageSpeed
	{
		#region Constructors and Destructors

		/// <summary>
		/// Initializes a new instance of the <see cref="RefCarriageSpeedTable"/> class.
		/// </summary>
		/// <param name="dataPresenter">The data presenter.</param>
		public RefCarriageSpeedTable([NotNull] ITableDataPresenter dataPresenter)
			: base(dataPresenter)
		{
		}

		#endregion

		#region Public Methods and Operators

		/// <summary>
		/// Creates a new empty item of the type of data the table holds.
		/// </summary>
		/// <returns>Returns the new item in the table.</returns>
		public override ITableItemRefCarriageSpeed CreateItem()
		{
			return new Lanvemex.Vision.JobHandling.DataModel.CarriageSpeed(null);
		}

		#endregion

		#region Properties

		/// <summary>
		/// Gets the type of the data.
		/// </summary>
		public override TableKind Kind
		{
			get
			{
				return TableKind.CarriageSpeed;
			}
		}

		private Lanvemex.Vision.JobHandling.DataModel.CarriageSpeed msec0;

		private Lanvemex.Vision.JobHandling.DataModel.CarriageSpeed msec1;

		/// <summary>
		/// Gets the next free MSEC index.
		/// </summary>
		/// <returns>Returns the next free index.</returns>
		public ushort? GetNextFreeMSECIndex()
		{
			// An empty table always gets index 0 without scanning.
			if (this.Count == 0)
			{
				return 0;
			}

			ushort index = 0;

			while (index <= 65535)
			{
				// Only even main keys are handed out. A candidate is free when no item at all has
				// it as its main key.
				var result = this.All(item => item.Key.MainKey != index);
				if (result)
				{
					return index;
				}

				// Step of 2: candidates run 0, 2, 4 and so on, skipping odd main keys.
				index += 2;
			}

			return null;
		}

		/// <summary>
		/// PredefinedGeneric items are numbered among themselves, and every other type shares one
		/// sequence. Returns the group's highest SortIndex plus one, or 0 for an empty group. For
		/// example, non-generic indices 0, 3 and 5 give 6.
		/// </summary>
		public ushort GetNextSortIndexByType(TableItemCarriageSpeedType itemType)
		{
			if (this.Count > 0)
			{
				var itemsofType = this.Where(a => itemType == TableItemCarriageSpeedType.PredefinedGeneric ? a.ItemType == itemType : a.ItemType != TableItemCarriageSpeedType.PredefinedGeneric).ToList();

				if (itemsofType.Count > 0)
				{
					return (ushort)(itemsofType.Max(a => a.SortIndex) + 1);
				}
			}

			return 0;
		}

		public override bool Add(ITableItemRefCarriageSpeed item)
		{
			// A SortIndex of 0 counts as unset and is replaced by the next index of the item's
			// group. An item in an empty group still ends up with 0.
			if (item.SortIndex == 0)
			{
				item.SortIndex = this.GetNextSortIndexByType(item.ItemType);
			}

			return base.Add(item);
		}

		/// <summary>
		/// Gets the item for MSEC0 index.
		/// </summary>
		public ITableItemRefCarriageSpeed MSEC0
		{
			get
			{
				// The lookup runs once and the item is cached. Later changes to the table do not
				// refresh it.
				if (this.msec0 == null)
				{
					// First throws InvalidOperationException when no MSEC0 item exists.
					// Cast throws if any item is not a CarriageSpeed item.
					this.msec0 = this.Cast<Lanvemex.Vision.JobHandling.DataModel.CarriageSpeed>().First(a => a.ItemType == TableItemCarriageSpeedType.MSEC0);
				}

				return this.msec0;
			}
		}

		/// <summary>
		/// Gets the item for MSEC1 index.
		/// </summary>
		public ITableItemRefCarriageSpeed MSEC1
		{
			get
			{
				if (this.msec1 == null)
				{
					// First throws InvalidOperationException when no MSEC1 item exists.
					// The result is cached like MSEC0.
					this.msec1 = this.Cast<Lanvemex.Vision.JobHandling.DataModel.CarriageSpeed>().First(a => a.ItemType == TableItemCarriageSpeedType.MSEC1);
				}

				return this.msec1;
			}
		}

		#endregion
	}
}

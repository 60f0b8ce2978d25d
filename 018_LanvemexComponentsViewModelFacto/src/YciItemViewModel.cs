/*
 * Exposes one Yci table row as bindable properties. Getters read the typed Item. Each setter acts
 * only when the value differs: it writes to ItemRw, pushes the row back with ApplyItemToData, then
 * raises a change notification for that property. IsYC and YCI are read-only. UpdateDataItem
 * reloads the row from the table by key and notifies for all properties.
 */
namespace Lanvemex.Components.ViewModelFactory
{
	using Lanvemex.Components.Data;
	using Lanvemex.Components.Data.PatternData.Tables;
	using Lanvemex.ExtensionMethods;

	public class YciItemViewModel : TableRepositoryItem<ITableYci>, IYciItemViewModel
	{
		#region Constructor(s)
		public YciItemViewModel(ITableYci table, ITableItemYci tableItem) : base(table, tableItem)
		{
		}
		#endregion
		#region Public methods and properties
		public short? EngagingWidth
		{
			get
			{
				return Item.EngagingWidth;
			}
			set
			{
				// This uses lifted nullable comparison, so null equals null and no write occurs. A
				// change from 5 to null counts as different and is written.
				if (EngagingWidth != value)
				{
					ItemRw.EngagingWidth = value;
					this.ApplyItemToData();
					// Notification comes after ApplyItemToData, so listeners are told only once
					// the row has been pushed back.
					OnAutoPropertyChanged();
				}
			}
		}
		public sbyte? HeightOffset
		{
			get
			{
				return Item.HeightOffset;
			}
			set
			{
				if (HeightOffset != value)
				{
					ItemRw.HeightOffset = value;
					this.ApplyItemToData();
					OnAutoPropertyChanged();
				}
			}
		}
		public bool IsYC
		{
			get
			{
				return Item.IsYC;
			}
		}
		public short? Ka
		{
			get
			{
				return Item.Ka;
			}
			set
			{
				if (Ka != value)
				{
					ItemRw.Ka = value;
					this.ApplyItemToData();
					OnAutoPropertyChanged();
				}
			}
		}
		public short? Kb
		{
			get
			{
				return Item.Kb;
			}
			set
			{
				if (Kb != value)
				{
					ItemRw.Kb = value;
					this.ApplyItemToData();
					OnAutoPropertyChanged();
				}
			}
		}
		public short? KIa
		{
			get
			{
				return Item.KIa;
			}
			set
			{
				if (KIa != value)
				{
					ItemRw.KIa = value;
					this.ApplyItemToData();
					OnAutoPropertyChanged();
				}
			}
		}
		public short? KIb
		{
			get
			{
				return Item.KIb;
			}
			set
			{
				if (KIb != value)
				{
					ItemRw.KIb = value;
					this.ApplyItemToData();
					OnAutoPropertyChanged();
				}
			}
		}
		public ushort? MSEC
		{
			get
			{
				return Item.MSEC;
			}
			set
			{
				if (MSEC != value)
				{
					ItemRw.MSEC = value;
					this.ApplyItemToData();
					OnAutoPropertyChanged();
				}
			}
		}
		public string Name
		{
			get
			{
				return Item.Name;
			}
			set
			{
				// String inequality compares by value, so setting an equal string is a no-op.
				if (Name != value)
				{
					ItemRw.Name = value;
					this.ApplyItemToData();
					OnAutoPropertyChanged();
				}
			}
		}
		public byte? V
		{
			get
			{
				return Item.V;
			}
			set
			{
				if (V != value)
				{
					ItemRw.V = value;
					this.ApplyItemToData();
					OnAutoPropertyChanged();
				}
			}
		}
		public ushort YCI
		{
			get
			{
				return Item.YCI;
			}
		}
		#endregion
		#region Protected methods and properties
		/// <summary>
		/// This hides the base Item with a typed view. The cast throws if the base item is not an
		/// ITableItemYci.
		/// </summary>
		protected new ITableItemYci Item
		{
			get
			{
				return (ITableItemYci)base.Item;
			}
			set
			{
				base.Item = value;
			}
		}
		/// <summary>
		/// Because this uses as, it yields null rather than throwing when the base writable item is
		/// not an ITableItemYciRw.
		/// </summary>
		protected new ITableItemYciRw ItemRw
		{
			get
			{
				return base.ItemRw as ITableItemYciRw;
			}
		}
		public override void UpdateDataItem()
		{
			// This re-fetches the row by Key so the getters see the table's current data.
			// OnAllPropertiesChanged then refreshes every binding at once.
			Item = Table.Get(Key);
			OnAllPropertiesChanged();
		}
		#endregion
	}
}

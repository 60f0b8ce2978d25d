using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData;
using Lanvemex.Components.Data.PatternData.Tables;
using A;

namespace Vision.Tables
{
	internal sealed class PlatingColorTable : TypedTable<ITableItemPlatingColor, ITableItemPlatingColorRw>, ITablePlatingColor, ITable<ITableItemPlatingColor, ITableItemPlatingColorRw>, ITable, System.Collections.IEnumerable, IDataContract, Lanvemex.ILanvemexCloneable<ITable>, System.Collections.Generic.IEnumerable<ITableItemPlatingColor>
	{
		public PlatingColorTable(ITableDataPresenter presenter) : base(presenter)
		{
		}
		/// <summary>
		/// Creates a new default table item for the given key.
		/// </summary>
		public override ITableItemBase CreateDefaultItem(Key16 key)
		{
			return new TableItemPlatingColor
			{
				Name = string.Empty,
				Description = Strings.vision_FED_FED_EDS_AutomaticColor4319,
				Key = key
			};
		}

		/// <summary>
		/// Returns the kind of this table.
		/// </summary>
		public override TableKind Kind
		{
			get
			{
				return TableKind.PlatingColor;
			}
		}
		/// <summary>
		/// Creates a new table item.
		/// </summary>
		public override ITableItemPlatingColorRw CreateItem()
		{
			return new TableItemPlatingColor();
		}
	}
}

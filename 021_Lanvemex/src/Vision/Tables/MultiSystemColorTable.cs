/*
 * Defines the multi-system colour table and fills it from a colour table.
 * InitializeMultiSystemTable walks the colour entries whose key type is MultiSystemColor and adds
 * one blank entry for each key not yet present.
 */
using System.Linq;
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData.Tables;
using A;

namespace Vision.Tables
{
	internal sealed class MultiSystemColorTable : TypedTable<ITableItemMultiSystemColor, ITableItemMultiSystemColorRw>, ITableMultiSystemColor, ITable<ITableItemMultiSystemColor, ITableItemMultiSystemColorRw>, ITable, System.Collections.IEnumerable, Lanvemex.Components.Data.PatternData.IDataContract, Lanvemex.ILanvemexCloneable<ITable>, System.Collections.Generic.IEnumerable<ITableItemMultiSystemColor>
	{
		public MultiSystemColorTable(ITableDataPresenter presenter) : base(presenter)
		{
		}

		public override ITableItemBase CreateDefaultItem(Key16 key)
		{
			return new TableItemMultiSystemColor
			{
				Name = string.Empty,
				Description = Strings.vision_FED_FED_EDS_AutomaticColor4319,
				Key = key
			};
		}
		/// <summary>
		/// Because of this kind, LoadItems keeps rows even when their Key is 0.
		/// </summary>
		public override TableKind Kind
		{
			get
			{
				return TableKind.MultiSystemColor;
			}
		}
		public override ITableItemMultiSystemColorRw CreateItem()
		{
			return new TableItemMultiSystemColor();
		}
		/// <summary>
		/// Adds an empty entry for each multi-system colour of the colour table. Colours already present
		/// are left as they are, so repeated calls add nothing new.
		/// </summary>
		public void InitializeMultiSystemTable(ITableColor colorTable)
		{
			// For a ColorTable, this enumerates through TypedTable.GetEnumerator, which casts each
			// stored item to its item type. The using block disposes the enumerator even if Set
			// throws.
			using (var enumerator = (from c in colorTable
			where c.Key.GetTableColorType() == TableColorTypes.MultiSystemColor
			select c).GetEnumerator())
			{
				while (enumerator.MoveNext())
				{
					var colorItem = enumerator.Current;
					if (!ContainsKey(colorItem.Key))
					{
						// Unlike CreateDefaultItem's entries, this one gets no name or
						// description. Only the key is set, rebuilt as a new Key16 from the colour
						// key's raw Key value.
						var item = CreateItem();
						var key = colorItem.Key;
						item.Key = new Key16(key.Key);
						Set(item);
					}
				}
			}
		}
	}
}

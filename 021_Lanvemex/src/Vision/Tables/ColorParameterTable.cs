/*
 * Defines the colour-parameter table, whose entries are GTD items, and adds GetWithDefaults, which
 * pairs one entry with the entry stored at key 0.
 */
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData;
using Lanvemex.Components.Data.PatternData.Processing;
using Lanvemex.Components.Data.PatternData.Tables;

namespace Vision.Tables
{
	internal sealed class ColorParameterTable : TypedTable<ITableItemColorParameter, ITableItemColorParameterRw>, ITableColorParameter, ITable<ITableItemColorParameter, ITableItemColorParameterRw>, ITable, System.Collections.IEnumerable, IDataContract, Lanvemex.ILanvemexCloneable<ITable>, System.Collections.Generic.IEnumerable<ITableItemColorParameter>
	{
		public ColorParameterTable(ITableDataPresenter presenter) : base(presenter)
		{
		}
		public override ITableItemBase CreateDefaultItem(Key16 key)
		{
			return new GTD
			{
				Name = string.Empty,
				Description = Strings.vision_FED_FED_EDS_AutomaticColor4319,
				Key = key
			};
		}
		public override TableKind Kind
		{
			get
			{
				return TableKind.ColorParameter;
			}
		}
		public override ITableItemColorParameterRw CreateItem()
		{
			return new GTD();
		}
		/// <summary>
		/// Returns null when either lookup gives null; otherwise each call builds a new STD from
		/// both entries. LoadItems skips rows whose Key is not above 0 for this kind, so the key-0
		/// entry has to get in some other way, such as through Set.
		/// </summary>
		public ITableItemColorParameter GetWithDefaults(Key16 key)
		{
			// The "as" cast also yields null for an item that is not a GTD,
			// and the method then returns null.
			var item = Get(key) as GTD;
			ITableItemColorParameter defaults = Get(new Key16(0));
			if (item == null || defaults == null)
			{
				return null;
			}
			return new STD(item, defaults);
		}
	}
}

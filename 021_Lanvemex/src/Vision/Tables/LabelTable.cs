/*
 * Defines the label table on the general item interfaces, so it implements no label-specific table
 * interface.
 */
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData.Tables;

namespace Vision.Tables
{
	internal sealed class LabelTable : TypedTable<ITableItemBase, ITableItemBaseRw>
	{
		public LabelTable(ITableDataPresenter presenter) : base(presenter)
		{
		}

		/// <summary>
		/// Gives a keyed TableItemLabel with an empty name; CreateItem sets neither the name nor
		/// the key.
		/// </summary>
		public override ITableItemBase CreateDefaultItem(Key16 key)
		{
			return new TableItemLabel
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
				return TableKind.kLabels;
			}
		}
		public override ITableItemBaseRw CreateItem()
		{
			return new TableItemLabel();
		}
	}
}

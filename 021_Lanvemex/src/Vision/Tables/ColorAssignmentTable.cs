/*
 * Defines the colour-assignment table. TypedTable supplies storage, lookup, enumeration and XML
 * loading, and this class adds its TableKind and its two item factories.
 */
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData.Tables;

namespace Vision.Tables
{
	internal sealed class ColorAssignmentTable : TypedTable<ITableItemColorAssignment, ITableItemColorAssignmentRw>, ITableColorAssignment, ITable<ITableItemColorAssignment, ITableItemColorAssignmentRw>, ITable, System.Collections.IEnumerable, Lanvemex.Components.Data.PatternData.IDataContract, Lanvemex.ILanvemexCloneable<ITable>, System.Collections.Generic.IEnumerable<ITableItemColorAssignment>
	{
		public ColorAssignmentTable(ITableDataPresenter presenter) : base(presenter)
		{
		}
		/// <summary>
		/// Gives a keyed entry with an empty name, the resource description and TakeFirstOnDouble
		/// set to true.
		/// </summary>
		public override ITableItemBase CreateDefaultItem(Key16 key)
		{
			return new TableItemColorAssignment
			{
				Name = string.Empty,
				Description = Strings.vision_FED_FED_EDS_KeepExistingColor2886,
				TakeFirstOnDouble = true,
				Key = key
			};
		}
		public override TableKind Kind
		{
			get
			{
				return TableKind.ColorAssignment;
			}
		}
		/// <summary>
		/// LoadItems and CreateItemFromBase call this. Unlike CreateDefaultItem, it sets no key and
		/// leaves TakeFirstOnDouble alone.
		/// </summary>
		public override ITableItemColorAssignmentRw CreateItem()
		{
			return new TableItemColorAssignment
			{
				Name = string.Empty,
				Description = Strings.vision_FED_FED_EDS_KeepExistingColor2886
			};
		}
	}
}

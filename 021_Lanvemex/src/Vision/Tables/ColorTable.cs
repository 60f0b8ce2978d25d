/*
 * Holds colour entries keyed by Key16. TypedTable supplies lookup, enumeration, cloning and XML
 * loading, and this class adds its kind, its item factories, a colour-kind filter and a preset
 * fill. CreateDefault gives a table with a null presenter. InitializeFlatColors writes a fixed set
 * of entries straight into the item dictionary with 27 indexer assignments, each pairing a
 * dictionary key with a new ColorTableItem built from a ColorKeys value, a DataColor and a
 * resource string. Filter is only stored and reset by this class; none of its own members reads
 * the value.
 */
using System.Collections.Generic;
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData;
using Lanvemex.Components.Data.PatternData.Tables;
using Lanvemex.Components.Native.Core.Data.PatternData.Tables.Internal;
using Lanvemex.Vision.Data;

namespace Vision.Tables
{
	/// <summary>
	/// Being an ITableColor, a ColorTable can be passed to
	/// MultiSystemColorTable.InitializeMultiSystemTable, which enumerates it and picks out the
	/// entries whose key type is MultiSystemColor.
	/// </summary>
	internal sealed class ColorTable : TypedTable<ITableItemColor, ITableItemColorRw>, ITableColor, ITable<ITableItemColor, ITableItemColorRw>, ITable, System.Collections.IEnumerable, IDataContract, Lanvemex.ILanvemexCloneable<ITable>, IEnumerable<ITableItemColor>
	{
		/// <summary>
		/// The presenter goes to the table base. LanvemexClone builds its copy by passing this
		/// table's Presenter to this constructor through Activator.
		/// </summary>
		public ColorTable(ITableDataPresenter presenter) : base(presenter)
		{
		}

		/// <summary>
		/// An empty colour table belonging to no table set: the colours a state starts with.
		/// </summary>
		public static ColorTable CreateDefault()
		{
			return new ColorTable(null);
		}

		/// <summary>
		/// The keyed entry gets an empty name and the resource description, and no colour is set
		/// here, so the colour is whatever ColorTableItem starts with. CreateItem leaves name,
		/// description and key unset as well.
		/// </summary>
		public override ITableItemBase CreateDefaultItem(Key16 key)
		{
			return new ColorTableItem
			{
				Name = string.Empty,
				Description = Strings.vision_FED_FED_EDS_AutomaticColor4319,
				Key = key
			};
		}
		/// <summary>
		/// LoadItems uses Kind to decide whether rows with a Key of 0 are kept; for Color they are
		/// skipped.
		/// </summary>
		public override TableKind Kind
		{
			get
			{
				return TableKind.Color;
			}
		}
		/// <summary>
		/// LoadItems and CreateItemFromBase call this. LoadItems then has the item load itself from
		/// its XML element before it reads the item's key.
		/// </summary>
		public override ITableItemColorRw CreateItem()
		{
			return new ColorTableItem();
		}

		/// <summary>
		/// Gets or sets the colour kind the table is filtered to; None shows every colour.
		/// </summary>
		internal TableColorTypes Filter { get; set; }

		/// <summary>
		/// Sets the filter back to its default, None: every colour.
		/// </summary>
		internal void ResetDefaultFilter()
		{
			Filter = TableColorTypes.None;
		}

		/// <summary>
		/// The assignments go through the ItemsByKey indexer, so an entry already stored under one
		/// of these dictionary keys is overwritten, and repeat calls still leave one entry per key.
		/// These items are never passed to SetCustom(true), which LoadItems applies to every row it
		/// keeps.
		/// </summary>
		internal void InitializeFlatColors()
		{
			// The default entry is white with alpha 0, so it is fully transparent; the next entry
			// is the same white but keeps its default alpha. The items go into the item store as
			// the table base's items (ITableItem), as its InitializeItem puts them.
			var color = new DataColor(255, 255, 255);
			color.Alpha = 0;
			// Only this entry uses ColorKeys.Default directly; every later one gets both of its
			// key values from ColorKeyDefinitions through ColorKeys.FromDefinition.
			ItemsByKey[ColorKeys.Default] = (ITableItem)(ITableItemBaseRw)new ColorTableItem(ColorKeys.Default, color, Strings.vision_FED_FED_EDS_IxdaviaFlatColor55818);
			ItemsByKey[ColorKeys.FromDefinition(ColorKeyDefinitions.k6Color1Base)] = (ITableItem)(ITableItemBaseRw)new ColorTableItem(ColorKeys.FromDefinition(ColorKeyDefinitions.k6Color2Base), new DataColor(255, 255, 255), Strings.vision_FED_FED_EDS_IxdaviaFlatColor155845);
			// From here on, each colour comes from its own FlatColorPresets method, Color2 through
			// Color26 in order, paired with the description resource whose name carries the same
			// number.
			ItemsByKey[ColorKeys.FromDefinition(ColorKeyDefinitions.k6Base1Line1)] = (ITableItem)(ITableItemBaseRw)new ColorTableItem(ColorKeys.FromDefinition(ColorKeyDefinitions.k6Base2Line1), FlatColorPresets.Color2(), Strings.vision_FED_FED_EDS_IxdaviaFlatColor255868);
			ItemsByKey[ColorKeys.FromDefinition(ColorKeyDefinitions.k6Base1Line2)] = (ITableItem)(ITableItemBaseRw)new ColorTableItem(ColorKeys.FromDefinition(ColorKeyDefinitions.k6Base2Line2), FlatColorPresets.Color3(), Strings.vision_FED_FED_EDS_IxdaviaFlatColor355909);
			ItemsByKey[ColorKeys.FromDefinition(ColorKeyDefinitions.k6Line11Line1)] = (ITableItem)(ITableItemBaseRw)new ColorTableItem(ColorKeys.FromDefinition(ColorKeyDefinitions.k6Line12Line1), FlatColorPresets.Color4(), Strings.vision_FED_FED_EDS_IxdaviaFlatColor455952);
			ItemsByKey[ColorKeys.FromDefinition(ColorKeyDefinitions.k6Line21Line2)] = (ITableItem)(ITableItemBaseRw)new ColorTableItem(ColorKeys.FromDefinition(ColorKeyDefinitions.k6Line22Line2), FlatColorPresets.Color5(), Strings.vision_FED_FED_EDS_IxdaviaFlatColor555999);
			ItemsByKey[ColorKeys.FromDefinition(ColorKeyDefinitions.k6Line31Line3)] = (ITableItem)(ITableItemBaseRw)new ColorTableItem(ColorKeys.FromDefinition(ColorKeyDefinitions.k6Line32Line3), FlatColorPresets.Color6(), Strings.vision_FED_FED_EDS_IxdaviaFlatColor656044);
			ItemsByKey[ColorKeys.FromDefinition(ColorKeyDefinitions.k6Line41Line4)] = (ITableItem)(ITableItemBaseRw)new ColorTableItem(ColorKeys.FromDefinition(ColorKeyDefinitions.k6Line42Line4), FlatColorPresets.Color7(), Strings.vision_FED_FED_EDS_IxdaviaFlatColor756077);
			ItemsByKey[ColorKeys.FromDefinition(ColorKeyDefinitions.k6Line31Base1)] = (ITableItem)(ITableItemBaseRw)new ColorTableItem(ColorKeys.FromDefinition(ColorKeyDefinitions.k6Line31Base2), FlatColorPresets.Color8(), Strings.vision_FED_FED_EDS_IxdaviaFlatColor856126);
			ItemsByKey[ColorKeys.FromDefinition(ColorKeyDefinitions.k6Line32Base2)] = (ITableItem)(ITableItemBaseRw)new ColorTableItem(ColorKeys.FromDefinition(ColorKeyDefinitions.k6Line41Base2), FlatColorPresets.Color9(), Strings.vision_FED_FED_EDS_IxdaviaFlatColor956169);
			ItemsByKey[ColorKeys.FromDefinition(ColorKeyDefinitions.k6Line42Base2)] = (ITableItem)(ITableItemBaseRw)new ColorTableItem(ColorKeys.FromDefinition(ColorKeyDefinitions.k6Line41Base1), FlatColorPresets.Color10(), Strings.vision_FED_FED_EDS_IxdaviaFlatColor1056230);
			ItemsByKey[ColorKeys.FromDefinition(ColorKeyDefinitions.k6Base2Base1)] = (ITableItem)(ITableItemBaseRw)new ColorTableItem(ColorKeys.FromDefinition(ColorKeyDefinitions.k6Base1Base2), FlatColorPresets.Color11(), Strings.vision_FED_FED_EDS_IxdaviaFlatColor1156275);
			ItemsByKey[ColorKeys.FromDefinition(ColorKeyDefinitions.k6Board1Board2)] = (ITableItem)(ITableItemBaseRw)new ColorTableItem(ColorKeys.FromDefinition(ColorKeyDefinitions.k6Board2Board1), FlatColorPresets.Color12(), Strings.vision_FED_FED_EDS_IxdaviaFlatColor1256314);
			ItemsByKey[ColorKeys.FromDefinition(ColorKeyDefinitions.k6Board1Line1)] = (ITableItem)(ITableItemBaseRw)new ColorTableItem(ColorKeys.FromDefinition(ColorKeyDefinitions.k6Board1Line2), FlatColorPresets.Color13(), Strings.vision_FED_FED_EDS_IxdaviaFlatColor1356375);
			ItemsByKey[ColorKeys.FromDefinition(ColorKeyDefinitions.k6Board2Line1)] = (ITableItem)(ITableItemBaseRw)new ColorTableItem(ColorKeys.FromDefinition(ColorKeyDefinitions.k6Board2Line2), FlatColorPresets.Color14(), Strings.vision_FED_FED_EDS_IxdaviaFlatColor1456418);
			ItemsByKey[ColorKeys.FromDefinition(ColorKeyDefinitions.k6Line41White)] = (ITableItem)(ITableItemBaseRw)new ColorTableItem(ColorKeys.FromDefinition(ColorKeyDefinitions.k6Line42White1), FlatColorPresets.Color15(), Strings.vision_FED_FED_EDS_IxdaviaFlatColor1556461);
			ItemsByKey[ColorKeys.FromDefinition(ColorKeyDefinitions.k6Line31White2)] = (ITableItem)(ITableItemBaseRw)new ColorTableItem(ColorKeys.FromDefinition(ColorKeyDefinitions.k6Line32White1), FlatColorPresets.Color16(), Strings.vision_FED_FED_EDS_IxdaviaFlatColor1656504);
			ItemsByKey[ColorKeys.FromDefinition(ColorKeyDefinitions.k6Line11White3)] = (ITableItem)(ITableItemBaseRw)new ColorTableItem(ColorKeys.FromDefinition(ColorKeyDefinitions.k6Line12White3), FlatColorPresets.Color17(), Strings.vision_FED_FED_EDS_IxdaviaFlatColor1756551);
			ItemsByKey[ColorKeys.FromDefinition(ColorKeyDefinitions.k6Line21White4)] = (ITableItem)(ITableItemBaseRw)new ColorTableItem(ColorKeys.FromDefinition(ColorKeyDefinitions.k6Line22White4), FlatColorPresets.Color18(), Strings.vision_FED_FED_EDS_IxdaviaFlatColor1856586);
			ItemsByKey[ColorKeys.FromDefinition(ColorKeyDefinitions.k6Background1Color1)] = (ITableItem)(ITableItemBaseRw)new ColorTableItem(ColorKeys.FromDefinition(ColorKeyDefinitions.k6Background2Color2), FlatColorPresets.Color19(), Strings.vision_FED_FED_EDS_IxdaviaFlatColor1956635);
			ItemsByKey[ColorKeys.FromDefinition(ColorKeyDefinitions.k6Background1Base1)] = (ITableItem)(ITableItemBaseRw)new ColorTableItem(ColorKeys.FromDefinition(ColorKeyDefinitions.k6Background2Base2), FlatColorPresets.Color20(), Strings.vision_FED_FED_EDS_IxdaviaFlatColor2056686);
			ItemsByKey[ColorKeys.FromDefinition(ColorKeyDefinitions.k6Background1Line1)] = (ITableItem)(ITableItemBaseRw)new ColorTableItem(ColorKeys.FromDefinition(ColorKeyDefinitions.k6Background2Line2), FlatColorPresets.Color21(), Strings.vision_FED_FED_EDS_IxdaviaFlatColor2156729);
			ItemsByKey[ColorKeys.FromDefinition(ColorKeyDefinitions.k6Background10)] = (ITableItem)(ITableItemBaseRw)new ColorTableItem(ColorKeys.FromDefinition(ColorKeyDefinitions.k6Background9), FlatColorPresets.Color22(), Strings.vision_FED_FED_EDS_IxdaviaFlatColor2256790);
			ItemsByKey[ColorKeys.FromDefinition(ColorKeyDefinitions.k6Background12)] = (ITableItem)(ITableItemBaseRw)new ColorTableItem(ColorKeys.FromDefinition(ColorKeyDefinitions.k6Background11), FlatColorPresets.Color23(), Strings.vision_FED_FED_EDS_IxdaviaFlatColor2356833);
			ItemsByKey[ColorKeys.FromDefinition(ColorKeyDefinitions.k6Background14)] = (ITableItem)(ITableItemBaseRw)new ColorTableItem(ColorKeys.FromDefinition(ColorKeyDefinitions.k6Background13), FlatColorPresets.Color24(), Strings.vision_FED_FED_EDS_IxdaviaFlatColor2456918);
			ItemsByKey[ColorKeys.FromDefinition(ColorKeyDefinitions.k6Background16)] = (ITableItem)(ITableItemBaseRw)new ColorTableItem(ColorKeys.FromDefinition(ColorKeyDefinitions.k6Background15), FlatColorPresets.Color25(), Strings.vision_FED_FED_EDS_IxdaviaFlatColor2556967);
			// Nothing after the assignments tells the presenter about the new entries.
			ItemsByKey[ColorKeys.FromDefinition(ColorKeyDefinitions.k6Background18)] = (ITableItem)(ITableItemBaseRw)new ColorTableItem(ColorKeys.FromDefinition(ColorKeyDefinitions.k6Background17), FlatColorPresets.Color26(), Strings.vision_FED_FED_EDS_IxdaviaFlatColor2657012);
		}
	}
}

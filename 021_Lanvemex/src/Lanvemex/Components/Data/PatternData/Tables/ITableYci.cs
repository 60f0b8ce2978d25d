using Vision.Tables;

namespace Lanvemex.Components.Data.PatternData.Tables
{
    /// <summary> Строка таблицы YCI </summary>
    public partial interface ITableYci
    {
        /// <summary>
        /// A new row for the yarn carrier, under a free key of the table.
        /// </summary>
        ITableItemYciRw CreateItem(Key16 yarnCarrierKey);
    }

    public partial interface ITableItemYci : ITableItemBase { }

    /// <summary> Строка таблицы YCI для записи </summary>
    public partial interface ITableItemYciRw : ITableItemBaseRw { }

    /// <summary> Таблица </summary>
    internal sealed class TableYci : TypedTable<ITableItemYci, ITableItemYciRw>, ITableYci
    {
        public TableYci(ITableDataPresenter dataPresenter) : base(dataPresenter) { }

        /// <summary>
        /// Placeholder row for a missing key, with an empty name and the empty (transparent) colour.
        /// </summary>
        public override ITableItemBase CreateDefaultItem(Key16 key)
        {
            return new YXD { Name = string.Empty, ItemColor = DataColor.Empty, Key = key };
        }

        public override TableKind Kind
        {
            get { return TableKind.Yci; }
        }

        /// <summary>
        /// Returns a bare row. The caller assigns the key and the rest of the fields.
        /// </summary>
        public override ITableItemYciRw CreateItem()
        {
            return new YXD();
        }

        public ITableItemYciRw CreateItem(Key16 yarnCarrierKey)
        {
            var key = Key16.Empty;
            GenerateKey(ref key);
            return new YXD { Name = string.Empty, ItemColor = DataColor.Empty, Key = key, YarnCarrierKey = yarnCarrierKey };
        }
    }
}

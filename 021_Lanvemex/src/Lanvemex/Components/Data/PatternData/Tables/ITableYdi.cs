using Vision.Tables;

namespace Lanvemex.Components.Data.PatternData.Tables
{
    /// <summary> Строка таблицы YDI </summary>
    public partial interface ITableItemYdi : ITableItemBase { }

    /// <summary> Строка таблицы YDI для записи </summary>
    public partial interface ITableItemYdiRw : ITableItemBaseRw { }

    /// <summary> Таблица </summary>
    internal sealed class TableYdi : TypedTable<ITableItemYdi, ITableItemYdiRw>, ITableYdi
    {
        public TableYdi(ITableDataPresenter dataPresenter) : base(dataPresenter) { }

        /// <summary>
        /// Placeholder row for a missing key, with an empty name and a transparent colour (alpha 0).
        /// </summary>
        public override ITableItemBase CreateDefaultItem(Key16 key)
        {
            return new Lanvemex.Vision.XmlData.TYdi { Name = string.Empty, ItemColor = new DataColor(0, 255, 255, 255), Key = key };
        }

        public override TableKind Kind
        {
            get { return TableKind.Ydi; }
        }

        /// <summary>
        /// Returns a bare row. The caller assigns the key and the rest of the fields.
        /// </summary>
        public override ITableItemYdiRw CreateItem()
        {
            return new Lanvemex.Vision.XmlData.TYdi();
        }

        /// <summary>
        /// Returns a bare row of the given yarn carrier.
        /// </summary>
        public ITableItemYdiRw CreateItem(Key16 yarnCarrierKey)
        {
            var item = CreateItem();
            item.YarnCarrierKey = yarnCarrierKey;
            return item;
        }
    }
}

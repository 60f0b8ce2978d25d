/*
 * Table of YDI rows, whose row type TYdi comes in through the alias, while the typed table base
 * holds the rows. Besides the bare CreateItem and the keyed placeholder, a row can be made for a
 * given yarn carrier.
 */
using Vision.Tables;
using TableItemYdi = Lanvemex.Vision.XmlData.TYdi;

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

        public override ITableItemBase CreateDefaultItem(Key16 key)
        {
            return new TableItemYdi { Name = string.Empty, ItemColor = DataColor.Empty, Key = key };
        }

        public override TableKind Kind
        {
            get { return TableKind.Ydi; }
        }

        public override ITableItemYdiRw CreateItem()
        {
            return new TableItemYdi();
        }

        /// <summary>
        /// Key16.Empty is only a starting value: GenerateKey from the base writes a key through
        /// ref. The row gets that key, the carrier key, an empty name and the empty colour. It is
        /// returned without being added to the table here.
        /// </summary>
        public ITableItemYdiRw CreateItem(Key16 yarnCarrierKey)
        {
            var key = Key16.Empty;
            GenerateKey(ref key);
            return new TableItemYdi { Name = string.Empty, ItemColor = DataColor.Empty, Key = key, YarnCarrierKey = yarnCarrierKey };
        }
    }
}

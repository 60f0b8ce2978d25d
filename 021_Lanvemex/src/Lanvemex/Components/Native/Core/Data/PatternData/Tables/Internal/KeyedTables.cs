using Lanvemex.Components.Data.PatternData.Tables;

namespace Lanvemex.Components.Native.Core.Data.PatternData.Tables.Internal
{
    // The tables whose key the table base takes from their selection (TableBaseKto.GenerateKey):
    // the bases the table base asks for, with no members.

    /// <summary>
    /// A stricker mapping table.
    /// </summary>
    internal abstract class MappingTsi : TableBaseKto
    {
        protected MappingTsi(ITableDataPresenter presenter) : base(presenter)
        {
        }
    }

    /// <summary>
    /// A sock tension table.
    /// </summary>
    internal abstract class SockTable : TableBaseKto
    {
        protected SockTable(ITableDataPresenter presenter) : base(presenter)
        {
        }
    }

    /// <summary>
    /// A boot tension table.
    /// </summary>
    internal abstract class BootTable : TableBaseKto
    {
        protected BootTable(ITableDataPresenter presenter) : base(presenter)
        {
        }
    }

    /// <summary>
    /// An item of a connector collection, whose colour change the table base clears before storing it.
    /// and no item implements it.
    /// </summary>
    internal interface IConnectorCollectionItemData
    {
        void SetColorChanged(bool changed);
    }
}

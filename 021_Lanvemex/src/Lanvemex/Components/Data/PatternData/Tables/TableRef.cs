using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace Lanvemex.Components.Data.PatternData.Tables
{
    /// <summary>
    /// The items of a ref table that an element stores under itself (a spike line's marks,
    /// MarkShapeRef): each child element is one item of the table of that kind, made by the
    /// presenter's table and loaded from the child, but not added to the table.
    /// </summary>
    public sealed class TableRef<T> where T : ITableRefBase
    {
        private readonly TableKind kind;
        private readonly List<ITableItemRefBase> items = new List<ITableItemRefBase>();

        public TableRef(TableKind kind)
        {
            this.kind = kind;
        }

        public IEnumerable<ITableItemRefBase> Items => items;

        /// <summary>
        /// Gives false where no table of the kind can be had, or where an item doesn't load.
        /// </summary>
        public bool Load(XElement node, ITableDataPresenter presenter)
        {
            T table = presenter?.Tables != null ? presenter.Tables.TableOfRef<T>(kind) : default(T);
            if (table == null)
                return false;

            foreach (XElement child in node.Elements())
            {
                ITableItemRefBase item = table.CreateItemFromBase();
                if (item == null || !item.Load(child))
                    return false;

                items.Add(item);
            }

            return true;
        }
    }
}

/*
 * Joins the read and read-write item bases into the one type the table stores. It redeclares the
 * key, the use flag, the main index and the clone with new. It adds the origin, write-only flag
 * setters, saving, and change tracking against another item.
 */
using System;
using System.Collections.Generic;
using System.Xml.Linq;
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData;
using Lanvemex.Components.Data.PatternData.Tables;

namespace Lanvemex.Components.Native.Core.Data.PatternData.Tables.Internal
{
    /// <summary>
    /// A table entry as the table stores it: readable and writeable, with the change tracking
    /// and the setters the table's undo/redo applies.
    /// </summary>
    internal interface ITableItem : ITableItemBase, ITableItemBaseRw
    {
        new Key16 Key { get; }

        new bool IsUsed { get; }

        new ushort MainIndex { get; }

        new ITableItemBaseRw LanvemexClone();

        TableItemOrigin Origin { get; }

        TableItemChangeInfo ChangeInfo { get; }

        bool IsBlocked { set; }

        bool IsEditable { set; }

        bool IsDeletable { set; }

        bool IsUserDefined();

        void UpdateName();

        void AcceptChanges();

        /// <summary>
        /// Returns the changed properties as Enum values, so properties of different enum types can
        /// share one list.
        /// </summary>
        List<Enum> GetChangedProperties(ITableItem other);

        A.ChangeSetTableItem GetChangeSets(ITableItem previous);

        XElement Save(IStorageSchema schema, XElement targetNode);

        void SetKey(Key16 key);

        void SetColor(DataColor color);

        void SetName(string name);

        void SetUsed(bool used);

        void SetCustom(bool custom);
    }
}

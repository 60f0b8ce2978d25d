using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData.Tables;
using Lanvemex.Components.Infrastructure;

namespace Lanvemex.Components.UI.Tables
{
    public interface ITableDataBaseItemVM : ITableBaseItemVM
    {
        string Description { get; set; }

        ushort DirectIndex { get; }

        bool IsAutomatic { get; set; }

        bool IsDirectValue { get; }

        bool IsFavorite { get; set; }

        bool IsGlobalStateActive { get; set; }

        /// <summary>
        /// Is editable while old data is used (eg: an assigned color wil by shown in grey color although this color doesn't exist)
        /// </summary>
        bool IsGlobalStateRearActive { get; set; }

        bool IsOverWriteAble { get; set; }

        bool IsSintral { get; set; }

        ITableItemBase Item { get; set; }

        /// <summary>
        /// The key is exposed both as a plain ushort and as Key16.
        /// </summary>
        ushort Key { get; }

        Key16 Key16 { get; }

        /// <summary>
        /// SubIndex is nullable, and null means the row has no sub index. DirectIndex and Key, by
        /// contrast, always carry a value.
        /// </summary>
        ushort? SubIndex { get; set; }
    }
}

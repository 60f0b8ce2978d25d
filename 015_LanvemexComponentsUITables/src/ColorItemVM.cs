/*
 * Wraps one color table entry as a grid row. It narrows the base item and its writable form to the
 * color item interfaces, and builds sub-item keys from the entry's own key.
 */
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData.Tables;
using System.Diagnostics;

namespace Lanvemex.Components.UI.Tables
{
    [DebuggerDisplay("ColorItemVM Key = {Key}")]
    public class ColorItemVM : TableDataBaseItemVM
    {
        #region Construction

        public ColorItemVM(ITableItemColor item) : base(item)
        {
        }

        public ColorItemVM()
        {
        }

        #endregion Construction

        #region public properties

        public new ITableItemColor Item
        {
            // The cast yields null when the stored base item is not a color item.
            get => base.Item as ITableItemColor;
            set => base.Item = value;
        }

        public new ITableItemColorRw ItemRw => base.ItemRw as ITableItemColorRw;

        #endregion public properties

        protected override Key16 CreateKey(ushort subIndex)
        {
            // Item must be set first, because the key is built from the entry's key together with
            // MainIndex and subIndex.
            return Item.Key.CreateColorKey(MainIndex, subIndex);
        }
    }
}

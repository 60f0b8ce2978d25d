using System.Xml.Linq;

using Lanvemex.Components.Data.PatternData.Tables;
using Lanvemex.Vision.Data;

namespace Lanvemex.Vision.XmlData
{
    /// <summary>
    /// The table item base of the Vision track data items (TYcTrack, TYdi), built on the
    /// table item base <see cref="ItemDataBase"/>, which holds the key, colour, description and
    /// flags they save in their base data child: it adds the change mask of their columns, the
    /// deep copy their GetWriteable hands back, and the base data load of that child.
    /// </summary>
    internal abstract class CommonTableBaseData : ItemDataBase
    {
        /// <summary>One bit for each column of the item edited since the mask was last cleared.</summary>
        protected ulong changeMask;

        /// <summary>A copy of the item with write access (the base's clone).</summary>
        protected ITableItemBaseRw Clone() => this.LanvemexClone();

        /// <summary>Loads the base data written by <see cref="ItemDataBase.Save"/> into the child element.</summary>
        protected bool LoadBaseData(XElement node) => base.Load(node);

        internal override void ClearChangeInfo()
        {
            base.ClearChangeInfo();
            this.changeMask = 0;
        }
    }

    /// <summary>The change mask helper of the track data items' setters.</summary>
    internal static class Helper
    {
        /// <summary>Sets the flag of the column with the given index in the change mask.</summary>
        public static void ChangeFlag(ref ulong mask, int index)
        {
            mask |= 1UL << index;
        }
    }

    /// <summary>
    /// The layouts the track data items write; the storage schema's entry of the item's table kind
    /// (Schema.3.1.xml) gives the one a document is written in.
    /// </summary>
    internal enum TableVersion
    {
        YC214 = 214,
    }
}

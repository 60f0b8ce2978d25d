/*
 * Holds one entry of the colour table: a key, colour and description inherited from ItemDataBase,
 * plus a name, colour kind and ghost flag. Save writes a Version attribute and nests the base
 * item's data in a Base child element. Load checks that version and hands the Base child back to
 * ItemDataBase.Load. Name, ColorType and GhostStatus live in memory only, since neither method
 * writes or reads them.
 */
using System;
using System.Diagnostics;
using System.Xml.Linq;
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData;
using static Lanvemex.Components.Data.PatternData.FileReport;
using Lanvemex.Components.Data.PatternData.Tables;

namespace Lanvemex.Vision.Data
{
    /// <summary> запись таблицы цветов </summary>
    [DebuggerDisplay("Key = {Key}, Description = {Description}")]
    internal sealed class ColorTableItem : ItemDataBase, ITableItemColor, ITableItemColorRw
    {
        public ColorTableItem()
        {
        }

        public ColorTableItem(Key16 key, DataColor itemColor, string description)
            : base(key, itemColor, description)
        {
        }

        /// <summary>
        /// The item's name, which the colour table gives its default items.
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// The colour's kind and ghost flag, kept as set.
        /// </summary>
        public TableColorTypes ColorType { get; set; }

        public bool GhostStatus { get; set; }

        /// <summary> вид таблицы </summary>
        public override TableKind Kind
        {
            get { return TableKind.Color; }
        }

        /// <summary> получить записываемую копию объекта </summary>
        public new ITableItemColorRw GetWriteable()
        {
            // MemberwiseClone keeps the runtime type, so the clone is a ColorTableItem and the
            // cast holds. The clone shares this item's _linkIds set.
            return (ITableItemColorRw)LanvemexClone();
        }

        /// <summary> запись данных в XML </summary>
        public override XElement Save(IStorageSchema schema, XElement targetNode)
        {
            int version = schema.GetVersion(DataContractImpl.ColorTableItem);
            if (version == 0)
                return null;
            targetNode.SetXAttribute<int>(SerializeId.Version, version);
            if (version != 1)
                throw new NotSupportedException(GetType().Name + @": unsupported contract version " + version);
            // The base data goes into its own Base element. If the base contract's version is 0,
            // base.Save returns null, and XElement.Add ignores null, so no Base element is
            // written.
            targetNode.Add(base.Save(schema, new XElement(SerializeId.Base.ToString())));
            return targetNode;
        }

        /// <summary> чтение данных из XML-файла </summary>
        public override bool Load(XElement node)
        {
            int? version = node.GetXAttribute<int>(SerializeId.Version);
            if (version != 1)
            {
                node.BadParamError("XDocument", "XML format", ErrorType.DataFormatError);
                return false;
            }
            // Only child elements are scanned, and attributes other than Version are ignored. A
            // missing Base child still returns true, with the base fields left as constructed.
            foreach (XElement element in node.Elements())
            {
                SerializeId id;
                if (!Enum.TryParse<SerializeId>(element.Name.LocalName, out id))
                {
                    node.BadParamWarning(element.Name.LocalName);
                }
                else if (id == SerializeId.Base)
                {
                    if (!base.Load(element))
                        return false;
                }
                else
                {
                    node.BadParamWarning(id.ToString());
                }
            }
            return true;
        }

        private enum SerializeId
        {
            Base,
            Version,
        }
    }
}

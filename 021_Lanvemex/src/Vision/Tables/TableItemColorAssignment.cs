/*
 * Stores a colour assignment item's name, its take-first flag and a map from source colour key to
 * mapped key, and carries them through clone, copy, save and load. Readers get the map through
 * ITableItemColorAssignment as a read-only wrapper. Writers reach the live dictionary through the
 * Rw interface or AddColorMapping. GetWriteable hands out a clone, so edits to it don't reach the
 * original. Save writes the name and flag as attributes, the base fields as a nested Base element
 * and one Mapping element per entry, and Load reads the same shape back.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Xml.Linq;
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData;
using Lanvemex.Components.Data.PatternData.Tables;
using Lanvemex.Vision.Data;

namespace Vision.Tables
{
    /// <summary>
    /// An item of the colour assignment table: its name, whether the first colour is kept where two
    /// apply, and the colour mappings (source colour key to mapped colour key). It has the form of
    /// the table items beside it (on ItemDataBase, the base
    /// fields nested as ColorTableItem nests them, one element per mapping).
    /// </summary>
    internal sealed class TableItemColorAssignment : ItemDataBase, ITableItemColorAssignment, ITableItemColorAssignmentRw
    {
        /// <summary>
        /// Each source key has at most one mapped key.
        /// </summary>
        private Dictionary<Key16, Key16> colorMappings = new Dictionary<Key16, Key16>();

        public string Name { get; set; } = string.Empty;

        public bool TakeFirstOnDouble { get; set; }

        public override TableKind Kind => TableKind.ColorAssignment;

        /// <summary>
        /// This builds a new wrapper on each read. The wrapper views the live dictionary, so later
        /// mappings show through it. But CopyTo replaces the target's dictionary, so a wrapper
        /// taken from the target before the copy still shows the old one.
        /// </summary>
        ReadOnlyDictionary<Key16, Key16> ITableItemColorAssignment.ColorMappings => new ReadOnlyDictionary<Key16, Key16>(colorMappings);

        /// <summary>
        /// Writes through this dictionary do not set _changeInfo.IsValue, as AddColorMapping does.
        /// </summary>
        IDictionary<Key16, Key16> ITableItemColorAssignmentRw.ColorMappings => colorMappings;

        public bool IsAnyMapping => colorMappings.Count > 0;

        public void AddColorMapping(Key16 sourceKey, Key16 mappedKey)
        {
            // The indexer is used, so a source key already present has its target replaced instead
            // of throwing.
            colorMappings[sourceKey] = mappedKey;
            _changeInfo.IsValue = true;
        }

        public new ITableItemColorAssignmentRw GetWriteable()
        {
            return (ITableItemColorAssignmentRw)LanvemexClone();
        }

        public override ITableItemBaseRw LanvemexClone()
        {
            var clone = (TableItemColorAssignment)base.LanvemexClone();
            // Gives the clone its own copy of the map, so a mapping added to one item doesn't
            // appear in the other.
            clone.colorMappings = new Dictionary<Key16, Key16>(colorMappings);
            return clone;
        }

        public override void CopyTo(ITableItemBaseRw item)
        {
            base.CopyTo(item);
            // If item is another kind of table item, this cast throws after base.CopyTo has
            // already written the target's base fields.
            var target = (TableItemColorAssignment)item;
            target.Name = Name;
            target.TakeFirstOnDouble = TakeFirstOnDouble;
            target.colorMappings = new Dictionary<Key16, Key16>(colorMappings);
        }

        public override XElement Save(IStorageSchema schema, XElement targetNode)
        {
            // The base fields are saved first into their own element. If that save gives null,
            // targetNode is left untouched and null is returned.
            XElement baseNode = base.Save(schema, new XElement(SerializeId.Base.ToString()));
            if (baseNode == null)
            {
                return null;
            }

            // SetAttributeValue removes the attribute when Name is null, and Load then reads it
            // back as empty.
            targetNode.SetAttributeValue(SerializeId.Name.ToString(), Name);
            // The bool is written as "true" or "false". Load accepts "true" in any case, so "True"
            // loads as true while "1" or a missing attribute loads as false.
            targetNode.SetAttributeValue(SerializeId.TakeFirstOnDouble.ToString(), TakeFirstOnDouble);
            targetNode.Add(baseNode);
            foreach (KeyValuePair<Key16, Key16> mapping in colorMappings)
            {
                targetNode.Add(new XElement(SerializeId.Mapping.ToString(),
                    new XAttribute(SerializeId.Source.ToString(), mapping.Key.Key),
                    new XAttribute(SerializeId.Target.ToString(), mapping.Value.Key)));
            }

            return targetNode;
        }

        public override bool Load(XElement node)
        {
            Name = (string)node.Attribute(SerializeId.Name.ToString()) ?? string.Empty;
            TakeFirstOnDouble = string.Equals((string)node.Attribute(SerializeId.TakeFirstOnDouble.ToString()), "true", StringComparison.OrdinalIgnoreCase);
            // The map is cleared first, so loading into an item that is already in use leaves none
            // of its old mappings.
            colorMappings.Clear();
            foreach (XElement element in node.Elements())
            {
                if (element.Name.LocalName == SerializeId.Base.ToString())
                {
                    if (!base.Load(element))
                    {
                        // When the base fails to load, Name, the flag and any mappings met before
                        // the Base element stay as read.
                        return false;
                    }
                }
                else if (element.Name.LocalName == SerializeId.Mapping.ToString()
                    && ushort.TryParse((string)element.Attribute(SerializeId.Source.ToString()), NumberStyles.Integer, CultureInfo.InvariantCulture, out ushort source)
                    && ushort.TryParse((string)element.Attribute(SerializeId.Target.ToString()), NumberStyles.Integer, CultureInfo.InvariantCulture, out ushort target))
                {
                    // If a file repeats a source key, the later Mapping element wins.
                    colorMappings[new Key16(source)] = new Key16(target);
                }
                else
                {
                    node.BadParamWarning(element.Name.LocalName);
                }
            }

            return true;
        }

        /// <summary>
        /// The member names, through ToString, are the XML element and attribute names, so renaming
        /// a member changes the file format.
        /// </summary>
        private enum SerializeId
        {
            Base,
            Name,
            TakeFirstOnDouble,
            Mapping,
            Source,
            Target,
        }
    }
}

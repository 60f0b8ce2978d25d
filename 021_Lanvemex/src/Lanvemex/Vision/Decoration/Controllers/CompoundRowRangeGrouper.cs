using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Xml.Linq;

using Lanvemex.Components.Business;
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData.KnittingElement;
using Lanvemex.Components.Data.PatternData.State;
using Lanvemex.ExtensionMethods;

using IRowData = Lanvemex.Components.Data.PatternData.State.IRowData;

namespace Lanvemex.Vision.Decoration.Controllers
{
    /// <summary>
    /// Keeps one tree of key groups under a fixed root; every call to CreateRowRangeGroups merges
    /// more rows into the same tree, which is never cleared here.
    /// </summary>
    sealed class CompoundRowRangeGrouper : IRowRangeGrouper
    {
        /// <summary>
        /// The root carries Key16.MaxValue only as a marker; queries look at its children, never at
        /// the root key itself.
        /// </summary>
        private readonly RowRangeGroup ROOT_KEY = new RowRangeGroup((Key16)ushort.MaxValue);

        public CompoundRowRangeGrouper()
        {
        }

        #region IRowRangeGrouper Members

        /// <summary>
        /// Create for example a complex row range as keys:
        /// 3001-3002-3003, 3001-3002 and 3004
        /// 
        /// But don't allow {3001, 3004}
        /// </summary>
        public bool CreateRowRangeGroups(IRegionizedKnittingElementData ke)
        {
            // A null element leaves the tree untouched and reports false, even when earlier calls
            // already filled it.
            if (ke == null)
            {
                return false;
            }
            // get all row keys
            Key16[][] allRowKeys = ke.StateData.Rows
                .Where(r => r.GetOrDefault<IControlDataRowRangeMarks>(ControlDataKind.RowRangeMarks).Keys.Length > 0)
                .Select(r => r.GetOrDefault<IControlDataRowRangeMarks>(ControlDataKind.RowRangeMarks).Keys)
                .ToArray();

            // Rows without range marks are dropped, so an element whose rows carry no keys adds
            // nothing and returns false.
            if (allRowKeys.Length == 0)
            {
                return false;
            }

            //all key groups
            Key16[][] keyGroups = allRowKeys;

            for (int iRangeIndex = 0; iRangeIndex < keyGroups.Length; iRangeIndex++)
            {
                // Keys of one row are sorted and grouped by their numeric value, so duplicate keys
                // in a row land in the same group and each group becomes one tree level in
                // ascending order.
                var RangeGroup = keyGroups[iRangeIndex]
                    .OrderBy(k => k.Key)
                    .GroupBy(k => k.Key)
                    .ToList();

                // Every row starts at level 0 under the root, so rows sharing their lowest key
                // share one top-level branch.
                this.createRowRangeGroup(0, ROOT_KEY, RangeGroup);
            }
            
            // Reports whether the tree holds anything at all, not whether this call added
            // anything.
            return this.ROOT_KEY.Children.Any();
        }

        public IEnumerable<Key16> GetAvailableSubKeys(Key16 key)
        {
            // Only top-level groups are searched, so a key that appears only deeper in the tree
            // yields null here.
            RowRangeGroup parent = ROOT_KEY.Children.FirstOrDefault(e => e.Key.Key == key.Key);
            if(parent != null)
            {
                return this.GetSubKeys(parent);
            }
            // Callers get null, not an empty sequence, for an unknown key.
            return null;
        }

        public bool IsUsed(Key16 key)
        {
            foreach(RowRangeGroup subItem in ROOT_KEY.Children)
            {
                if (subItem.Key.Key == key.Key)
                {
                    return true;
                }

                // Matching in the set of sub-keys relies on Key16 equality, while the top-level
                // check compares only the numeric Key.
                if (GetSubKeys(subItem).Contains(key))
                {
                    return true;
                }
            }

            return false;
        }
     
        public void ReadXml(XElement element)
        {
            // Reading fills the existing root, adding to any children it already has.
            ROOT_KEY.ReadXml(element);
        }

        public XElement WriteXml(XElement element)
        {
            return ROOT_KEY.WriteXml(element);
        }

        #endregion
        
        #region private Methods
        
        /// <summary>
        /// returns all child key items, not the current key if has childs
        /// </summary>
        /// <param name="group">group whose child keys are collected</param>
        private IEnumerable<Key16> GetSubKeys(RowRangeGroup group)
        {
            // A set removes keys that occur in several branches, so each key is returned once.
            HashSet<Key16> returns = new HashSet<Key16>();

            foreach (RowRangeGroup e in group.Children)
            {
                // get all sub childs back
                IEnumerable<Key16> keys = this.GetSubKeys(e);
            
                keys.ForEach(k => returns.Add(k));
                // The child key is added after its descendants, and the group's own key is never
                // included.
                returns.Add(e.Key);
            }

            //return the marked keys
            return returns;
        }

        public bool HasEntries => this.ROOT_KEY.Children.Any();

        #endregion

        #region group row-ranges

        /// <summary>
        /// adds every key of this level to the parent group and continues with the next level
        /// </summary>
        /// <param name="level"></param>
        /// <param name="parent"></param>
        /// <param name="ranges"></param>
        private void createRowRangeGroup(int level, RowRangeGroup parent, List<IGrouping<ushort, Key16>> ranges)
        {
            // Each key of a level branches into all following levels, so duplicates within one
            // level repeat the same subtree walk.
            foreach(Key16 s in ranges[level])
            {
                // pick only matching subkeys
                RowRangeGroup np = parent.Children.FirstOrDefault(e => e.Key.Key == s.Key);

                //create as item
                if (np == null)
                {
                    np = parent.Add(s);
                }

                //the child key has childs?
                if (level + 1 < ranges.Count)
                {
                    //recursive call
                    this.createRowRangeGroup(level + 1, np, ranges);
                }
            }
        }

        /// <summary>
        /// Group Item
        /// </summary>
        [DebuggerDisplay("Key = {data}")]
        internal sealed class RowRangeGroup
        {
            // holds the RowRange Key of this RowRangeGroup level
            private Key16 key;

            // holds the child RowRangeGroups
            private readonly LinkedList<RowRangeGroup> children = new LinkedList<RowRangeGroup>();

            /// <summary>
            /// create new instance and set RowRangeGroup key
            /// </summary>
            /// <param name="newKey"></param>
            public RowRangeGroup(Key16 newKey)
            {
                // The key is set once here or by ReadXml and never changed by Add.
                key = newKey;
            }

            /// <summary>
            /// hide default ctor
            /// </summary>
            private RowRangeGroup()
            {
            }

            /// <summary>
            /// Add new RowRangeGroup to childRowRangeGroups List and returns created instance
            /// </summary>
            /// <param name="childKey"></param>
            public RowRangeGroup Add(Key16 childKey)
            {
                RowRangeGroup newItem = new RowRangeGroup(childKey);
                this.children.AddLast(newItem);
                return newItem;
            }

            public Key16 Key
            {
                get
                {
                    //key itself
                    return key;
                }
            }

            public IEnumerable<RowRangeGroup> Children
            {
                get
                {
                    //all childsub items
                    return this.children?.AsEnumerable();
                }
            }


            /// <summary>
            /// read all child items recursive
            /// </summary>
            /// <param name="node"></param>
            public void ReadXml(XElement node)
            {
                // get key
                key = new Key16((ushort)(int)node.Attribute(XmlName.s0.ToString()));

                //contains items
                foreach (XElement childNode in node.Elements())
                {
                    //any child key levels left
                    var item = new RowRangeGroup();
                    // Children are read depth first, keeping their document order, as the private
                    // constructor leaves the key unset until this call.
                    item.ReadXml(childNode);

                    //add new child item
                    this.children.AddLast(item);
                }
            }

            /// <summary>
            /// write all child items recursive
            /// </summary>
            /// <param name="targetNode"></param>
            public XElement WriteXml(XElement targetNode)
            {
                //first write own key
                targetNode.SetAttributeValue(XmlName.s0.ToString(), key);

                //write subelements
                if (this.children.Count > 0)
                {
                    //when this node has content, write it
                    this.children.ForEach(e => targetNode.Add(e.WriteXml(new XElement(XmlName.s1.ToString()))));
                }

                //return same instance
                return targetNode;
            }

        }

        #endregion

        /// <summary>
        /// Element and attribute names come from these enum member names, so renaming a member
        /// changes the saved XML and breaks loading older files.
        /// </summary>
        private enum XmlName
        {
            s0 = 0,
            s1 = 1,
        }
    }
}

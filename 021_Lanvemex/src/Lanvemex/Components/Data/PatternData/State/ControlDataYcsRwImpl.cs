/*
 * Keeps the control's yarn color entries in a list of ControlDataYc, exposed as a read-write
 * IList. Alongside it are two maps keyed by color id: not-moved colors pointing at a reference row
 * uid, and border tracking positions, which are created on first use and are null when none exist.
 * Save writes each entry and each tracking position as a child element, and Load reads them back
 * by appending. LanvemexClone copies the list entry by entry, and copies both maps, so the clone
 * shares none of these collections with its source. Only Add calls NotifyModify; the other list
 * changes do not.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using static Lanvemex.Components.Data.PatternData.FileReport;

namespace Lanvemex.Components.Data.PatternData.State
{
    #region class ControlDataYcsRwImpl
    internal sealed class ControlDataYcsRwImpl : A.ControlDataBase, IControlDataYcsRw
    {
        #region fields
        /// <summary>
        /// Every method that stores an item casts it to ControlDataYc, so any other implementation
        /// of the interface throws InvalidCastException.
        /// </summary>
        private List<ControlDataYc> yarnColors = new List<ControlDataYc>();
        #endregion fields
        #region IDataContract functions

        public override bool IsWriteable
        {
            get { return base.IsWriteable; }
            // WritingAllowed is pushed only to the entries present at this moment. Entries added
            // later keep whatever flag they already carry.
            set
            {
                base.IsWriteable = value;

                foreach (var yc in yarnColors)
                {
                    yc.WritingAllowed = value;
                }
            }
        }

        public IControlDataYcsRw GetWriteable()
        {
            // The writable copy comes from GetLanvemexWritable only while writing is allowed;
            // otherwise this instance itself is returned.
            if (IsWriteable)
            {
                return (IControlDataYcsRw)LanvemexClone();
            }
            return this;
        }

        public override ControlDataKind Kind
        {
            get { return ControlDataKind.Ycs; }
        }
        #endregion IDataContract functions

        #region IControlDataYcsRw functions

        /// <summary>
        /// The new entry is not added to the list; the caller must pass it to Add.
        /// </summary>
        public IControlDataYcRw CreateYc()
        {
            return new ControlDataYc();
        }

        public IControlDataYc GetYC(Key16 colorId)
        {
            // The lookup compares the color keys and returns the first match, so with duplicate
            // ids the earliest entry wins. It returns null when no entry matches.
            return yarnColors.Where(yc => yc.ColorID.Key == colorId.Key).ElementAtOrDefault(0);
        }
        #endregion IControlDataYcsRw functions

        #region ILanvemexCloneable functions

        public override IControlDataBaseRw LanvemexClone()
        {
            // The list is replaced and each entry is cloned, so changing an entry in the clone
            // does not affect this instance.
            ControlDataYcsRwImpl clone = (ControlDataYcsRwImpl)base.LanvemexClone();
            clone.yarnColors = new List<ControlDataYc>();
            foreach (var yarnColor in yarnColors)
            {
                clone.yarnColors.Add((ControlDataYc)yarnColor.Clone());
            }
            // The tracking map is copied only when it exists, keeping the rule that null means no
            // positions.
            clone.notMovedYCs = new Dictionary<Key16, Key32>(notMovedYCs);
            if (trackingYcBorderPosItems != null)
                clone.trackingYcBorderPosItems = new Dictionary<Key16, int>(trackingYcBorderPosItems);
            return clone;
        }

        #endregion ILanvemexCloneable functions

        #region Repositioning YC attributes

        /// <summary>
        /// Contains the working yc-rows list
        /// </summary>
        private Dictionary<Key16, Key32> notMovedYCs = new Dictionary<Key16, Key32>();
        /// <summary>
        /// Gets all the repositioned yc id to row uid pairs
        /// </summary>
        public IEnumerable<KeyValuePair<Key16, Key32>> NotMovedYCs
        {
            get { return notMovedYCs; }
        }

        /// <summary>
        /// Modifies the yarn color number of the colorId to be taken from the yarn
        /// on the row with the rowUid rather than the rapport designed row.
        /// </summary>
        /// <param name="colorId">The yarn color to modify</param>
        /// <param name="rowUid">The row to find the yarn as reference</param>
        public void SetNotMovedYC(Key16 colorId, Key32 rowUid)
        {
            // Setting a color that is already present replaces its row uid rather than adding a
            // second entry.
            notMovedYCs[colorId] = rowUid;
        }

        /// <summary>
        /// Clears the moved yc attributes
        /// </summary>
        public void ClearNotMovedYCs()
        {
            notMovedYCs.Clear();
        }
        #endregion Repositioning YC attributes

        #region tracking yc border position attributes (only used for xml file loading and saving)
        /// <summary>
        /// Contains the working yc-border-tracking-position list
        /// </summary>
        private Dictionary<Key16, int> trackingYcBorderPosItems;
        /// <summary>
        /// Gets all the tracking yc-border-tracking-position
        /// Only to be used for xml file loading and saving
        /// </summary>
        public IEnumerable<KeyValuePair<Key16, int>> YcBorderTrackingPositions
        {
            // This returns null, not an empty sequence, before the first set and after a clear, so
            // callers must check for null.
            get { return trackingYcBorderPosItems; }
        }
        /// <summary>
        /// Set the tracking yc-border-tracking-position 
        /// Only to be used for xml file loading
        /// </summary>
        /// <param name="colorId">The yarn color to modify</param>
        /// <param name="position">Border tracking position</param>
        public void SetYcBorderTrackingPosition(Key16 colorId, int position)
        {
            if (null == trackingYcBorderPosItems)
            {
                trackingYcBorderPosItems = new Dictionary<Key16, int>();
            }
            trackingYcBorderPosItems[colorId] = position;
        }
        /// <summary>
        /// Clears the tracking yc-border-tracking-position
        /// Only to be used for xml file loading and saving
        /// </summary>
        public void ClearYcBorderTrackingPositions()
        {
            // Clearing drops the dictionary, so the next set creates a new one.
            trackingYcBorderPosItems = null;
        }
        #endregion tracking yc border position attributes

        #region save-load-parse

        public override XElement Save(IStorageSchema schema, XElement targetNode)
        {
            switch (schema.GetVersion(StorageComponent.State))
            {
                case 1:
                    if (!IsEmpty)
                    {
                        // Template attributes come first, then one child element per entry in list
                        // order, then the tracking positions.
                        SaveTemplateAttributes(schema.GetVersion(StorageComponent.State), targetNode);
                        foreach (var yc in yarnColors)
                        {
                            targetNode.Add(yc.Save(schema, new XElement(ConstsV1.Control.YarnColors)));
                        }

                        // A null map writes no tracking elements, which is why Load creates the
                        // map only when it reads at least one element.
                        if (null != trackingYcBorderPosItems)
                        {
                            foreach (var item in trackingYcBorderPosItems)
                            {
                                XElement trackingNode = new XElement(ConstsV1.Control.YcBorderTracking);
                                trackingNode.SetAttributeValue(ConstsV1.Control.ColorId, item.Key);
                                trackingNode.SetAttributeValue(ConstsV1.Control.TargetPosition, item.Value);
                                targetNode.Add(trackingNode);
                            }
                        }
                    }
                    break;
                default:
                    throw UnknownSchemaExceptionFor(schema.GetVersion(StorageComponent.State));
            }
            // Returns null when the node holds no attribute, so the caller can leave it out.
            return targetNode.HasAttributes ? targetNode : null;
        }

        public override bool Load(XElement node)
        {
            int version;
            // Without a readable version attribute nothing is read and Load returns true.
            if (node.GetNumeric(ConstsV1.Control.Version, out version))
            {
                switch (version)
                {
                    case 1:
                        LoadTemplateAttributes(version, node);
                        if (!IsEmpty)
                        {
                            // Entries read here are appended, so loading into a non-empty instance
                            // keeps the existing entries.
                            foreach (XElement child in node.Elements())
                            {
                                switch (child.Name.LocalName)
                                {
                                    case ConstsV1.Control.YarnColors:
                                        IControlDataYcRw yc = CreateYc();
                                        if (!yc.Load(child))
                                        {
                                            // A failing entry stops the whole load with false, and
                                            // entries read before it stay in the list.
                                            return false;
                                        }
                                        else
                                        {
                                            // Add marks the list changed for each loaded entry.
                                            Add(yc);
                                        }
                                        break;
                                    case ConstsV1.Control.YcBorderTracking:
                                        Key16 colorId;
                                        // When the color id cannot be parsed, only an error is
                                        // recorded and this element is skipped; later elements are
                                        // still read.
                                        if (!Key16.TryParse(child.Attribute(ConstsV1.Control.ColorId).Value, out colorId))
                                        {
                                            node.SetError(ConstsV1.Control.ColorId, ErrorType.FileFormat);
                                        }
                                        else
                                        {
                                            int position = 0;
                                            if (!child.Attribute(ConstsV1.Control.TargetPosition).Value.GetNumeric(ref position))
                                            {
                                                node.SetError(ConstsV1.Control.TargetPosition, ErrorType.FileFormat);
                                            }
                                            else
                                            {
                                                if (null == trackingYcBorderPosItems)
                                                {
                                                    trackingYcBorderPosItems = new Dictionary<Key16, int>();
                                                }
                                                // A color id that appears again overwrites the
                                                // earlier position, so the last element in the file
                                                // wins.
                                                trackingYcBorderPosItems[colorId] = position;
                                            }
                                        }
                                        break;
                                    case ConstsV1.Control.Version:
                                        break;
                                    case ConstsV1.Common.Comment:
                                        break;
                                    case ConstsV1.Common.EngineeringReference:
                                        break;
                                    default:
                                        node.SetWarning(child.Name.LocalName, WarningType.UnknownElement);
                                        break;
                                }
                            }
                        }
                        break;
                    default:
                        node.SetError(ConstsV1.Control.Version, ErrorType.Unsupported);
                        break;
                }
            }

            // Only a failing yarn color entry makes Load return false; every other problem is
            // reported on the node.
            return true;
        }

        public override bool Parse(string text)
        {
            // This collection has no text form, so Parse always throws.
            throw new Lanvemex.LanvemexFilterException();
        }
        #endregion save-load-parse

        #region not implemented functions

        public override bool EqualsValue(int otherHashCode)
        {
            throw new Lanvemex.LanvemexNotImplementedException(ProtocolText.ALP_PatternData_ControlSection_ControlDataYcsRwImpl_IsEveryPropValueImplemented);
        }

        public override int GetHashCode()
        {
            // Empty collections always hash to 0; otherwise the base hash is used, which is not
            // computed from the entries shown here.
            if (IsEmpty)
                return 0;

            return base.GetHashCode();

        }
        #endregion  // not implemented functions

        #region IList<IControlDataYcRw> functions
        // This does not invalidate any data
        public int IndexOf(IControlDataYcRw item)
        {
            // The lookup is by reference through List.IndexOf, not by color key.
            return yarnColors.IndexOf((ControlDataYc)item);
        }

        // This does not invalidate any data
        public int IndexOf(IControlDataYc item)
        {
            return yarnColors.IndexOf((ControlDataYc)item);
        }

        // This does not invalidate any data
        public void Insert(int index, IControlDataYcRw item)
        {
            yarnColors.Insert(index, (ControlDataYc)item);
        }

        // This does not invalidate any data
        public void RemoveAt(int index)
        {
            yarnColors.RemoveAt(index);
        }

        // This does not invalidate any data
        public IControlDataYcRw this[int index]
        {
            get { return yarnColors[index]; }
            // Assigning an element does not mark the list changed, unlike Add.
            set { yarnColors[index] = (ControlDataYc)value; }
        }

        public IControlDataYc GetAt(int index)
        {
            return yarnColors[index];
        }
        #endregion

        #region ICollection<ControlDataYc> functions
        public void Add(IControlDataYcRw item)
        {
            yarnColors.Add((ControlDataYc)item);
            NotifyModify();
        }

        // This does not invalidate any data
        public void Clear()
        {
            yarnColors.Clear();
        }

        // This does not invalidate any data
        public bool Contains(IControlDataYcRw item)
        {
            // Containment uses the entries' own equality, whereas Remove matches by color key.
            return yarnColors.Contains(item);
        }

        // This does not invalidate any data
        public void CopyTo(IControlDataYcRw[] array, int arrayIndex)
        {
            // There is no bounds check up front; an array that is too short throws
            // IndexOutOfRangeException after part of it has been filled.
            foreach (ControlDataYc yarnColor in yarnColors)
            {
                array[arrayIndex++] = yarnColor;
            }
        }

        // This does not invalidate any data
        public int Count
        {
            get { return yarnColors.Count; }
        }

        /// <summary>
        /// The collection always reports itself as writable, whatever IsWriteable says.
        /// </summary>
        public bool IsReadOnly { get { return false; } }

        // This does not invalidate any data
        public bool Remove(IControlDataYcRw item)
        {
            // Matching is by color key, so a different object with the same key removes the stored
            // entry. Only the first match is removed, and iteration runs over a copy of the list.
            foreach (var yc in yarnColors.ToList())
            {
                if (yc.ColorID.Key == item.ColorID.Key)
                {
                    return yarnColors.Remove(yc);
                }
            }
            return false;
        }
        #endregion

        #region IEnumerator<ControlDataYc> functions
        public IEnumerator<IControlDataYc> GetEnumerator()
        {
            // The cast works through interface covariance, so the enumerator walks the live list
            // without copying it.
            return ((IEnumerable<IControlDataYc>)yarnColors).GetEnumerator();
        }

        #endregion

        #region IEnumerator functions
        IEnumerator IEnumerable.GetEnumerator()
        {
            return ((IEnumerable)yarnColors).GetEnumerator();
        }

        IEnumerator<IControlDataYcRw> IEnumerable<IControlDataYcRw>.GetEnumerator()
        {
            return ((IEnumerable<IControlDataYcRw>)yarnColors).GetEnumerator();
        }
        #endregion
    }
    #endregion class ControlDataYcsRwImpl
}

using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using Lanvemex.Components.Data.PatternData.Tables.YcTable.Internal;
using Lanvemex.Vision.Data;

namespace Lanvemex.Components.Data.PatternData.Tables
{
    /// <summary>
    /// The item base that the yarn carrier table's item (<see cref="YcTableItem"/>) derives from,
    /// built on the table item base <see cref="ItemDataBase"/> with the members the item
    /// calls and the <see cref="ITableItemYc"/> members it doesn't hold: its change marks, the
    /// regions it is used in (saved as a child element of region ids), its load reports, the
    /// warning texts of its setters, and the carrier's ids, field and track key, kept as set.
    /// The item's read-only interface is on the item (YcTableItem.Item.cs).
    /// </summary>
    internal abstract class TableItemYc : ItemDataBase
    {
        protected const string WarningsSen1BasePositionLeftAndBasePositionFf = "The SEN1 base position is a fully fashioned one.";
        protected const string WarningsSen2BasePositionLeftAndBasePositionFf = "The SEN2 base position is a fully fashioned one.";
        protected const string WarningsSen2BasePositionLeftAndBasePositionNonFf = "The SEN2 base position is not a fully fashioned one.";
        protected const string WarningsSen2BasePositionRightWrongEntry = "The SEN2 base position is set on a carrier outside the SEN3 keys.";
        protected const string WarningsSen3BasePositionLeftAndBasePositionFf = "The SEN3 base position is a fully fashioned one.";
        protected const string WarningsSen3BasePositionRightWrongEntry = "The SEN3 base position is set on a carrier outside the SEN4 keys.";
        protected const string WarningsSen4BasePositionLeftAndBasePositionFf = "The SEN4 base position is a fully fashioned one.";
        protected const string WarningsSen4BasePositionRightWrongEntry = "The SEN4 base position is set on a carrier outside the SEN5 keys.";
        protected const string WarningColorNotAssigned = "The yarn colour is not assigned.";
        protected const string WarningColorOutsideOfCustomRange = "The technic colour is outside the colour parameter range.";

        /// <summary>The ids of the regions the carrier is used in.</summary>
        protected HashSet<Guid> _usedInRegionIds = new HashSet<Guid>();

        public short DefaultId { get; set; }

        public short ActualId { get; set; }

        public bool PrecisionRight { get; set; }

        public int X { get; set; }

        public int Y { get; set; }

        public int W { get; set; }

        public int H { get; set; }

        public bool Borderline { get; set; }

        public int Priority { get; set; }

        public Key16 KeyOfTrack { get; set; }

        /// <summary>
        /// The item holds its regions by id, not by index: no region is associated by index.
        /// </summary>
        public bool IsAssociatedWith(int regionIndex)
        {
            return false;
        }

        /// <summary>Marks a value of the item changed; a flag's change with isFlag.</summary>
        protected void OnPropertyChanged(bool isFlag = false)
        {
            if (isFlag)
            {
                this._changeInfo.IsFlag = true;
            }
            else
            {
                this._changeInfo.IsValue = true;
            }
        }

        /// <summary>Marks all values and flags of the item changed, or none.</summary>
        protected void MarkAllPropertiesChanged(bool changed)
        {
            this._changeInfo.IsValue = changed;
            this._changeInfo.IsFlag = changed;
        }

        /// <summary>Marks the item's used flag changed where the regions it is used in changed.</summary>
        protected void OnUsedInRegionChanged(bool changed)
        {
            if (changed)
            {
                this._changeInfo.IsUsed = true;
            }
        }

        /// <summary>The regions the item is used in, as a child element of that name; null where there are none.</summary>
        protected XElement GetValueItemsForCp(IStorageSchema schema, string name)
        {
            if (!this._usedInRegionIds.Any())
            {
                return null;
            }

            return new XElement(name, this._usedInRegionIds.Select(id => new XElement(XmlNames.RegionId, id)));
        }

        /// <summary>Reads the regions the item is used in back; false where an id isn't one.</summary>
        protected bool LoadValuesItemsForCp(XElement node)
        {
            foreach (var child in node.Elements(XmlNames.RegionId))
            {
                if (!Guid.TryParse(child.Value, out var id))
                {
                    this.ReportInvalidXmlValue(node.Name.LocalName, child.Name.LocalName);
                    return false;
                }

                this._usedInRegionIds.Add(id);
            }

            return true;
        }

        protected void ReportUnknownAttribute(string nodeName, string attributeName)
        {
            FileReport.AddWarning(nodeName, attributeName, FileReport.WarningType.AttributeUnknown);
        }

        protected void ReportUnknownElement(string nodeName, string elementName)
        {
            FileReport.AddWarning(nodeName, elementName, FileReport.WarningType.ElementUnknownDetail);
        }

        protected void ReportInvalidXmlValue(string nodeName, string attributeName)
        {
            FileReport.AddError(nodeName, attributeName, FileReport.ErrorType.InvalidValue, false);
        }

        protected void ReportVersionError(string nodeName, int? version)
        {
            FileReport.AddError(nodeName, version?.ToString() ?? XmlNames.Version, FileReport.ErrorType.VersionUnsupported, false);
        }
    }
}

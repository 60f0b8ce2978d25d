/*
 * Represents one floating pattern form placed in a design region: it holds the form, a key and an
 * anchor cell (a column from the region's state plus a row of that region), and persists them to
 * XML and back. The setters that change the form, anchor or border fadeout follow the same order:
 * store the value, publish a FloatingShapeChangedMessage tagged with the open transaction only
 * when handlers exist, then invalidate the whole source region. Save and Load share the private
 * name enum, so one reads what the other wrote.
 */
using DesignRegionData = Lanvemex.Components.AR.Pattern.State.WMD;
using PatternModel = Lanvemex.Vision.Data.PatternData.PatternElement;

namespace Lanvemex.Components.Data.PatternData.State
{
    using System;
    using System.Linq;
    using System.Windows;
    using System.Xml.Linq;
    using Lanvemex.Components.Data.PatternData.PatternElement;
    using Lanvemex.Components.Infrastructure;
    using static Lanvemex.Components.Data.PatternData.FileReport;

    internal sealed class FloatingFormItem : IFloatingFormItem, IDataContract
    {
        private readonly DesignRegionData sourceRegion;
        private PatternModel form;
        /// <summary>
        /// Starts true, so fadeout stays on unless the property setter changes it or Load reads an
        /// s3 attribute.
        /// </summary>
        private bool fadeoutAtBorder = true;

        /// <summary>
        /// Leaves the anchor column and row null, so the anchor index properties and
        /// LeftBottomFormLocation fail until SetLocation or Load assigns them.
        /// </summary>
        public FloatingFormItem(DesignRegionData sourceRegion, Key16 key, PatternModel form)
        {
            this.sourceRegion = sourceRegion;
            this.SingleShapeKey = key;
            this.form = form;
        }

        /// <summary>
        /// Both indexes are zero-based positions into sequences. Out-of-range values make ElementAt
        /// throw ArgumentOutOfRangeException.
        /// </summary>
        public FloatingFormItem(DesignRegionData sourceRegion, Key16 key, PatternModel form, int columnIndex, int rowIndex)
            : this(sourceRegion, key, form)
        {
            this.ColumnOfAnchor = sourceRegion.SourceState.Columns.ElementAt(columnIndex);
            // Rows are looked up among the rows of this region only, while columns come from the
            // whole source state.
            this.RowOfAnchor = sourceRegion.SourceState.GetRowsOfRegion(this.sourceRegion).ElementAt(rowIndex);
        }

        /// <summary>
        /// Sets only the region, leaving the key, anchor and form to be filled in by Load.
        /// </summary>
        public FloatingFormItem(DesignRegionData sourceRegion)
        {
            this.sourceRegion = sourceRegion;
        }

        /// <summary>
        /// The form as the pattern element it is, for the region that attaches it to its pattern.
        /// </summary>
        public PatternModel ShapePatternElement
        {
            get { return this.form; }
        }

        public IDesignRegionData SourceRegion
        {
            get { return this.sourceRegion; }
        }

        public Key16 SingleShapeKey { get; private set; }

        public IPatternElementData Form
        {
            get
            {
                return this.form;
            }
            set
            {
                // Assigning the current form again does nothing: no message is published and the
                // region is not invalidated.
                if (this.form != value)
                {
                    // Any non-null value must be a PatternModel, or this cast throws
                    // InvalidCastException. A null value passes through.
                    this.form = (PatternModel)value;
                    if (EventAggregator.HasHandlers)
                    {
                        var transaction = TransactionManager.Instance.Current;
                        // Messages carry the current transaction's id only while it is open, and
                        // TransactionId.None otherwise.
                        var transactionId = transaction != null && transaction.IsOpened ? transaction.TransactionId : TransactionId.None;
                        EventAggregator.Publish(new FloatingShapeChangedMessage(this, FloatingShapeChangedMessage.ChangeKind.FloatingShapeChanged, transactionId));
                    }

                    // Runs whether or not a message was published, so redrawing does not depend on
                    // there being listeners.
                    this.sourceRegion.InvalidateAll();
                }
            }
        }

        public int ColumnIndexOfAnchor
        {
            // Column and row numbers are one-based; both are turned into zero-based indexes here.
            // Save and Load depend on this exact pairing.
            get { return this.ColumnOfAnchor.ColumnNumber - 1; }
        }

        public int RowIndexOfAnchor
        {
            get { return this.RowOfAnchor.RowNumber - 1; }
        }

        public IColumnData ColumnOfAnchor { get; private set; }

        public IRowData RowOfAnchor { get; private set; }

        /// <summary>
        /// Unlike the other setters, this has no equality check, so it always publishes
        /// PositionChanged and invalidates the region. Both anchor parts are stored before
        /// publishing, so handlers see the new column and row together.
        /// </summary>
        public void SetLocation(IColumnData column, IRowData row)
        {
            this.RowOfAnchor = row;
            this.ColumnOfAnchor = column;
            if (EventAggregator.HasHandlers)
            {
                var transaction = TransactionManager.Instance.Current;
                var transactionId = transaction != null && transaction.IsOpened ? transaction.TransactionId : TransactionId.None;
                EventAggregator.Publish(new FloatingShapeChangedMessage(this, FloatingShapeChangedMessage.ChangeKind.PositionChanged, transactionId));
            }

            this.sourceRegion.InvalidateAll();
        }

        public Position<int> LeftBottomFormLocation
        {
            get
            {
                // Moves from the anchor cell back by the form's fix point. For example, anchor
                // column index 10 with FixPoint.X 3 gives x = 7, and row index 5 with FixPoint.Y 2
                // gives y = 3.
                var x = this.ColumnIndexOfAnchor - this.Form.FormInfoCenter.FixPoint.X;
                var y = this.RowIndexOfAnchor - this.Form.FormInfoCenter.FixPoint.Y;
                return new Position<int>(x, y);
            }
        }

        public int MiddleOfBaseRow
        {
            get
            {
                // Uses the first inside-shape span of the form's first row. First throws
                // InvalidOperationException if the form has no rows or that row has no spans.
                var rowSpan = this.Form.StateData.Rows.First().GetInsideShapeSpans().First();
                // Integer division rounds down, so a span count of 7 gives 3 and a count of 8
                // gives 4.
                return rowSpan.Count / 2;
            }
        }

        public bool IsFormSourceInSelection { get; set; }

        public bool IsFadeoutKnittingElementsAtBorder
        {
            get
            {
                return this.fadeoutAtBorder;
            }
            set
            {
                if (this.fadeoutAtBorder != value)
                {
                    this.fadeoutAtBorder = value;
                    if (EventAggregator.HasHandlers)
                    {
                        var transaction = TransactionManager.Instance.Current;
                        var transactionId = transaction != null && transaction.IsOpened ? transaction.TransactionId : TransactionId.None;
                        EventAggregator.Publish(new FloatingShapeChangedMessage(this, FloatingShapeChangedMessage.ChangeKind.RasteringChanged, transactionId));
                    }

                    this.sourceRegion.InvalidateAll();
                }
            }
        }

        public XElement Save(IStorageSchema schema, XElement targetNode)
        {
            // The schema chooses the format. Version 0 means the component is not stored at all,
            // and the method returns null without touching targetNode.
            var currentVersion = schema.GetVersion(StorageComponent.FloatingFormItems);
            if (currentVersion != 0)
            {
                targetNode.SetAttributeValue(FloatingElementNames.v, currentVersion);
                // Version 1 is the only layout written here. Any other non-zero version throws
                // NotSupportedException instead of writing a partial node.
                if (currentVersion == 1)
                {
                    targetNode.SetAttributeValue(FloatingElementNames.s0, this.SingleShapeKey);
                    // The column and the row are stored as ColumnIndexOfAnchor and RowIndexOfAnchor
                    // (each Number minus one). Load passes both values straight to ElementAt, so
                    // the two conversions must stay paired with the ones in these getters.
                    targetNode.SetAttributeValue(FloatingElementNames.s1, this.ColumnIndexOfAnchor);
                    targetNode.SetAttributeValue(FloatingElementNames.s2, this.RowIndexOfAnchor);
                    // Written as an XML boolean, which bool.TryParse in Load accepts.
                    targetNode.SetAttributeValue(FloatingElementNames.s3, this.fadeoutAtBorder);
                    // With no form, the node carries only attributes, and Load then leaves Form
                    // unset.
                    if (this.Form != null)
                    {
                        targetNode.Add(this.Form.Save(schema, new XElement(FloatingElementNames.n0.ToString())));
                    }
                }
                else
                {
                    throw new NotSupportedException(string.Format("Key = {0}, Version = {1}.", GetType().Name, currentVersion));
                }

                return targetNode;
            }

            return null;
        }

        public bool Load(XElement node)
        {
            // A node without a version attribute is rejected outright, with no warning and no
            // state changed.
            var nullableVersion = node.GetXAttribute<int>(FloatingElementNames.v);
            if (!nullableVersion.HasValue)
            {
                return false;
            }

            switch (nullableVersion.Value)
            {
                case 1:
                    // Attributes are applied in document order against the region's current state,
                    // so the columns and rows must already exist before Load runs.
                    foreach (var attr in node.Attributes())
                    {
                        FloatingElementNames currentAttribute;
                        // Names that are not members of the enum are reported as warnings and
                        // skipped, not treated as errors.
                        if (!Enum.TryParse(attr.Name.LocalName, out currentAttribute))
                        {
                            node.Name.LocalName.ReportWarning(attr.Name.LocalName, WarningType.AttributeNameUnknown);
                        }
                        else
                        {
                            switch (currentAttribute)
                            {
                                case FloatingElementNames.v:
                                    break;
                                case FloatingElementNames.s0:
                                    Key16 parsedKey;
                                    if (!Key16.TryParse(attr.Value, out parsedKey))
                                    {
                                        node.Name.LocalName.ReportWarning(currentAttribute.ToString(), WarningType.InvalidAttributeValue);
                                    }
                                    else
                                    {
                                        this.SingleShapeKey = parsedKey;
                                    }

                                    break;
                                case FloatingElementNames.s1:
                                    var columnIndex = default(int);
                                    if (!int.TryParse(attr.Value, out columnIndex))
                                    {
                                        node.Name.LocalName.ReportWarning(currentAttribute.ToString(), WarningType.InvalidAttributeValue);
                                    }
                                    else
                                    {
                                        // An index that parses but lies outside the columns throws
                                        // rather than warning.
                                        this.ColumnOfAnchor = this.sourceRegion.SourceState.Columns.ElementAt(columnIndex);
                                    }

                                    break;
                                case FloatingElementNames.s2:
                                    var rowIndex = default(int);
                                    if (!int.TryParse(attr.Value, out rowIndex))
                                    {
                                        node.Name.LocalName.ReportWarning(currentAttribute.ToString(), WarningType.InvalidAttributeValue);
                                    }
                                    else
                                    {
                                        this.RowOfAnchor = this.sourceRegion.SourceState.GetRowsOfRegion(this.sourceRegion).ElementAt(rowIndex);
                                    }

                                    break;
                                case FloatingElementNames.s3:
                                    // When parsing fails, TryParse writes false to its out
                                    // argument, so the field becomes false while the warning is
                                    // reported.
                                    if (!bool.TryParse(attr.Value, out this.fadeoutAtBorder))
                                    {
                                        node.Name.LocalName.ReportWarning(currentAttribute.ToString(), WarningType.InvalidAttributeValue);
                                    }

                                    break;
                                default:
                                    // Reached by an attribute named n0, which is a valid enum name
                                    // but is only meaningful as a child element.
                                    node.Name.LocalName.ReportWarning(currentAttribute.ToString(), WarningType.IgnoredAttribute);
                                    break;
                            }
                        }
                    }

                    // Children are read after all attributes, so the anchor and key are already
                    // set when the form is loaded.
                    foreach (var currentChild in node.Elements())
                    {
                        FloatingElementNames currentNodeName;
                        if (!Enum.TryParse(currentChild.Name.LocalName, out currentNodeName))
                        {
                            node.Name.LocalName.ReportWarning(currentChild.Name.LocalName, WarningType.NodeNameUnknown);
                        }
                        else if (currentNodeName == FloatingElementNames.n0)
                        {
                            // Goes through the Form setter, so loading publishes
                            // FloatingShapeChanged when handlers exist and invalidates the region.
                            this.Form = new PatternModel();
                            if (!this.Form.Load(currentChild))
                            {
                                // A child form that fails to load makes the whole Load fail, but
                                // the attributes already applied stay in place.
                                return false;
                            }
                        }
                        else
                        {
                            // Attribute names such as s0 or v used as element names end up here
                            // and are ignored with a warning.
                            node.Name.LocalName.ReportWarning(currentNodeName.ToString(), WarningType.IgnoredElement);
                        }
                    }

                    break;
                default:
                    // An unknown version is only a warning: nothing is read, and Load still
                    // returns true.
                    node.Name.LocalName.ReportWarning(nullableVersion.Value.ToString(), WarningType.ReadingUnknownVersionField);
                    break;
            }

            return true;
        }

        /// <summary>
        /// The member names are the XML names themselves. Save writes them and Load matches local
        /// names against them with Enum.TryParse, so renaming a member breaks reading stored files.
        /// </summary>
        private enum FloatingElementNames
        {
            s0 = 0,
            s1 = 1,
            s2 = 2,
            s3 = 3,
            n0 = 4,
            v = 5,
        }
    }
}

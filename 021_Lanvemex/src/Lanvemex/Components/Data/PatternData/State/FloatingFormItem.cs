namespace Lanvemex.Components.Data.PatternData.State
{
    using System;
    using System.Linq;
    using System.Windows;
    using System.Xml.Linq;
    using Lanvemex.Components.Data.PatternData.PatternElement;
    using Lanvemex.Components.Infrastructure;

    internal sealed class FloatingFormItem : IFloatingFormItem, IDataContract
    {
        private readonly DesignRegionData sourceRegion;
        private PatternModel form;
        private bool fadeoutAtBorder = true;

        public FloatingFormItem(DesignRegionData sourceRegion, Key16 key, PatternModel form)
        {
            this.sourceRegion = sourceRegion;
            this.SingleShapeKey = key;
            this.form = form;
        }

        /// <summary>
        /// The indexes are zero-based positions in the region's column and row sequences. ElementAt
        /// throws when either one is out of range.
        /// </summary>
        public FloatingFormItem(DesignRegionData sourceRegion, Key16 key, PatternModel form, int columnIndex, int rowIndex)
            : this(sourceRegion, key, form)
        {
            this.ColumnOfAnchor = sourceRegion.GetColumns().ElementAt(columnIndex);
            this.RowOfAnchor = sourceRegion.GetRows().ElementAt(rowIndex);
        }

        /// <summary>
        /// Used before Load: key, form and anchor stay unset until the stored node supplies them,
        /// and fading at the border starts out enabled.
        /// </summary>
        public FloatingFormItem(DesignRegionData sourceRegion)
        {
            this.sourceRegion = sourceRegion;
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
                // Assigning the same instance does nothing, so there is no message and no redraw.
                // The cast means that only a PatternModel can be assigned.
                if (this.form != value)
                {
                    this.form = (PatternModel)value;
                    // The change message carries the current transaction id only while a
                    // transaction is actually open; otherwise it carries TransactionId.None. The
                    // redraw below happens even when messages are switched off.
                    if (EventAggregator.PublishChangeMessages)
                    {
                        var transaction = TransactionManager.Instance.CurrentTransactionTask;
                        var transactionId = transaction != null && transaction.IsTransaction ? transaction.TransactionId : TransactionId.None;
                        EventAggregator.Publish(new FloatingShapeChangedMessage(this, FloatingShapeChangedMessage.ChangeKind.Form, transactionId));
                    }

                    this.sourceRegion.InvalidateAll();
                }
            }
        }

        public int ColumnIndexOfAnchor
        {
            // Column numbers are turned into a zero-based index here, but RowIndexOfAnchor returns
            // the row number unchanged. Save and Load depend on this exact pairing.
            get { return this.ColumnOfAnchor.Number - 1; }
        }

        public int RowIndexOfAnchor
        {
            get { return this.RowOfAnchor.Number; }
        }

        public IColumnData ColumnOfAnchor { get; private set; }

        public IRowData RowOfAnchor { get; private set; }

        /// <summary>
        /// Unlike the other setters, this one always announces the change and redraws, even when
        /// the location is unchanged.
        /// </summary>
        public void SetLocation(IColumnData column, IRowData row)
        {
            this.RowOfAnchor = row;
            this.ColumnOfAnchor = column;
            if (EventAggregator.PublishChangeMessages)
            {
                var transaction = TransactionManager.Instance.CurrentTransactionTask;
                var transactionId = transaction != null && transaction.IsTransaction ? transaction.TransactionId : TransactionId.None;
                EventAggregator.Publish(new FloatingShapeChangedMessage(this, FloatingShapeChangedMessage.ChangeKind.Location, transactionId));
            }

            this.sourceRegion.InvalidateAll();
        }

        public Position<int> LeftBottomFormLocation
        {
            get
            {
                // The anchor is moved back by the form's own left-bottom offset. For example,
                // anchor column index 10 with Span.LeftBottom.X of 3 gives x = 7.
                var x = this.ColumnIndexOfAnchor - this.Form.Span.LeftBottom.X;
                var y = this.RowIndexOfAnchor - this.Form.Span.LeftBottom.Y;
                return new Position<int>(x, y);
            }
        }

        public int MiddleOfBaseRow
        {
            get
            {
                // Only the first span of the first row is measured, and it is measured for size
                // calculation. An empty form makes First throw.
                var rowSpan = this.Form.GetRows().First().Spans(ForSizeCalculation: true).First();
                // Integer division rounds down, so a span count of 7 gives 3 and a count of 8
                // gives 4.
                return rowSpan.Count / 2;
            }
        }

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
                    if (EventAggregator.PublishChangeMessages)
                    {
                        var transaction = TransactionManager.Instance.CurrentTransactionTask;
                        var transactionId = transaction != null && transaction.IsTransaction ? transaction.TransactionId : TransactionId.None;
                        EventAggregator.Publish(new FloatingShapeChangedMessage(this, FloatingShapeChangedMessage.ChangeKind.FadeoutAtBorder, transactionId));
                    }

                    this.sourceRegion.InvalidateAll();
                }
            }
        }

        /// <summary>
        /// Revision 0 means this item is not stored: nothing is written to the node and null is
        /// returned, so callers must handle a null result. Any other revision writes the attribute
        /// "v" first, and Load needs it to read anything back.
        /// </summary>
        public XElement Save(IStorageSchema schema, XElement targetNode)
        {
            var currentVersion = schema.ProvideFileSchemaRevision(StorageSchemaType.FloatingFormItems);
            if (currentVersion != 0)
            {
                targetNode.SetAttribute(FloatingElementNames.v, currentVersion);
                // Only revision 1 has a layout. Any other nonzero revision is reported as a fault
                // and the thrown result stops the save.
                if (currentVersion == 1)
                {
                    targetNode.SetAttribute(FloatingElementNames.s0, this.SingleShapeKey);
                    // The column is stored as ColumnIndexOfAnchor (Number minus one), while the
                    // row is stored as RowIndexOfAnchor (Number itself). Load passes both values
                    // straight to ElementAt, so the two conversions must stay paired with the ones
                    // in these getters.
                    targetNode.SetAttribute(FloatingElementNames.s1, this.ColumnIndexOfAnchor);
                    targetNode.SetAttribute(FloatingElementNames.s2, this.RowIndexOfAnchor);
                    targetNode.SetAttribute(FloatingElementNames.s3, this.fadeoutAtBorder);
                    // A null Form writes no child node, and Load then leaves Form untouched.
                    if (this.Form != null)
                    {
                        targetNode.Add(Design.StorageStructureExporter.Export(this.Form, schema, new XElement(FloatingElementNames.n0.ToString())));
                    }
                }
                else
                {
                    throw DialogModule.Current.ReportFault(new FaultLocation(this), Properties.Resources.ID_E_UNEXPECTED_REVISION_NUMBER, currentVersion);
                }

                return targetNode;
            }

            return null;
        }

        public bool Load(XElement node)
        {
            // Without a readable "v" attribute the node is rejected outright, and nothing on this
            // item is changed.
            var nullableVersion = node.QueryInt(FloatingElementNames.v);
            if (!nullableVersion.HasValue)
            {
                return false;
            }

            switch (nullableVersion.Value)
            {
                case 1:
                    // Attributes are read before child nodes. Each recognised attribute sets its
                    // value on its own, so any attribute that is missing or unparsable leaves the
                    // current value in place.
                    foreach (var attr in node.Attributes())
                    {
                        FloatingElementNames currentAttribute;
                        if (!Enum.TryParse(attr.Name.TranslatedName(), out currentAttribute))
                        {
                            DialogModule.Current.ParsingSmellsWrong(
                                new FaultLocation(node.TranslatedName(), attr.Name.TranslatedName()),
                                DialoguingFormat.SuggestSetApi());
                        }
                        else
                        {
                            switch (currentAttribute)
                            {
                                case FloatingElementNames.v:
                                    break;
                                case FloatingElementNames.s0:
                                    Key16 parsedKey;
                                    if (!attr.QueryKey(out parsedKey))
                                    {
                                        DialogModule.Current.ParsingSmellsWrong(new FaultLocation(node.TranslatedName(), currentAttribute), DialoguingFormat.SuggestSetApi());
                                    }
                                    else
                                    {
                                        this.SingleShapeKey = parsedKey;
                                    }

                                    break;
                                case FloatingElementNames.s1:
                                    var columnIndex = default(int);
                                    if (!attr.QueryInt(out columnIndex))
                                    {
                                        DialogModule.Current.ParsingSmellsWrong(new FaultLocation(node.TranslatedName(), currentAttribute), DialoguingFormat.SuggestSetApi());
                                    }
                                    else
                                    {
                                        // ElementAt throws when the stored index is outside the
                                        // region's current columns. The anchor is assigned without
                                        // a change message or a redraw.
                                        this.ColumnOfAnchor = this.sourceRegion.GetColumns().ElementAt(columnIndex);
                                    }

                                    break;
                                case FloatingElementNames.s2:
                                    var rowIndex = default(int);
                                    if (!attr.QueryInt(out rowIndex))
                                    {
                                        DialogModule.Current.ParsingSmellsWrong(new FaultLocation(node.TranslatedName(), currentAttribute), DialoguingFormat.SuggestSetApi());
                                    }
                                    else
                                    {
                                        this.RowOfAnchor = this.sourceRegion.GetRows().ElementAt(rowIndex);
                                    }

                                    break;
                                case FloatingElementNames.s3:
                                    // The field is written directly, so no change message is sent
                                    // and the region is not redrawn. This differs from the
                                    // property setter.
                                    if (!attr.QueryBool(out this.fadeoutAtBorder))
                                    {
                                        DialogModule.Current.ParsingSmellsWrong(new FaultLocation(node.TranslatedName(), currentAttribute), DialoguingFormat.SuggestSetApi());
                                    }

                                    break;
                                default:
                                    DialogModule.Current.Workflow(
                                        new FaultLocation(node.TranslatedName(), currentAttribute),
                                        WarningReport.Add("The attribute is ignored.")
                                            .BuildMessage(),
                                        checkForDuplicates: false);
                                    break;
                            }
                        }
                    }

                    foreach (var currentChild in node.Elements())
                    {
                        FloatingElementNames currentNodeName;
                        if (!Enum.TryParse(currentChild.TranslatedName(), out currentNodeName))
                        {
                            DialogModule.Current.ParsingSmellsWrong(
                                new FaultLocation(node.TranslatedName(), currentChild.TranslatedName()),
                                DialoguingFormat.SuggestSetApi());
                        }
                        else if (currentNodeName == FloatingElementNames.n0)
                        {
                            // This goes through the Form setter, so when messages are enabled a
                            // Form change is announced and the region is redrawn before the import
                            // fills the new model.
                            this.Form = new PatternModel();
                            if (!Design.XmlStructureImporter.Import(this.Form, currentChild))
                            {
                                // A failed import returns false, but any attributes and the new
                                // empty Form already applied stay on the item.
                                return false;
                            }
                        }
                        else
                        {
                            DialogModule.Current.Workflow(
                                new FaultLocation(node.TranslatedName(), currentNodeName.ToString()),
                                WarningReport.Add("This contained node is ignored.")
                                    .BuildMessage(),
                                checkForDuplicates: false);
                        }
                    }

                    break;
                default:
                    // An unknown revision only raises a warning, and Load still returns true with
                    // nothing read.
                    DialogModule.Current.Warning(
                        new FaultLocation(node.TranslatedName(), nullableVersion.Value.ToString()),
                        WarningReport.Add("The file revision is not known.")
                            .BuildMessage(),
                        checkForDuplicates: false);
                    break;
            }

            return true;
        }

        /// <summary>
        /// These short names are the XML attribute and node names used in stored files. Renaming a
        /// member changes the file format.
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

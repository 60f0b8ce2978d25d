/*
 * Holds the descriptive data of a grading definition: a delivery date, a knitting technology, a
 * gauge id, a set of text fields and two images kept as encoded bytes. Each public setter runs the
 * same sequence when the value really changes. It records the old and new value with the
 * transaction manager, writes the field, marks the parent modified and raises Changed with the
 * property id. Process replays those recorded values for undo and redo through the same setters.
 * Save and Load write and read the fields as XML attributes, and only storage schema version 16 is
 * handled. The image properties turn the stored bytes into GDI+ bitmaps, and into WPF images
 * shrunk to fit a 300 x 200 box.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Media.Imaging;
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData;
using static Lanvemex.Components.Data.PatternData.FileReport;
using Lanvemex.Components.Data.PatternData.Grading;
using Lanvemex.Components.Infrastructure;
using Lanvemex.Components.Infrastructure.Versioning;

using System.Xml.Linq;
using System.Xml.Serialization;
using DrawingImaging = System.Drawing.Imaging;

namespace Lanvemex.Vision.GradingSpecificationData
{
    /// <summary>
    /// Fields bypass the setters only in Load; everywhere else they change through the properties,
    /// so undo recording, parent marking and Changed stay in step.
    /// </summary>
    sealed class GradingDefinitionItem : IGradingDefinition
    {
        /// <summary>
        /// Holds the subscribers of Changed; the event's add and remove accessors forward to it and
        /// RaiseChanged fires it.
        /// </summary>
        private readonly WeakEvent changedHandlers = new WeakEvent();

        /// <summary>
        /// Starts at the construction time, so a new item has a date even if Load never sees the D
        /// attribute; Save always writes it.
        /// </summary>
        private DateTime deliverDate = DateTime.Now;
        private Lanvemex.Components.Data.PatternData.KnittingTechnology knittingTechnology;
        private int gaugeId;
        /// <summary>
        /// Text fields start empty, not null, so Save omits them until they are set to non-empty
        /// text.
        /// </summary>
        private string season = string.Empty;
        private string styleNumber = string.Empty;
        private string customerNumber = string.Empty;
        private string customer = string.Empty;
        private string articleDescription = string.Empty;
        private string retailer = string.Empty;
        private string technician = string.Empty;
        private string linkingGauge = string.Empty;
        private string linkingMaterial = string.Empty;
        private string comment = string.Empty;
        /// <summary>
        /// Encoded image bytes; null means no image. The Bitmap setters store PNG bytes here, while
        /// Image1AsData, Image2AsData and Load store whatever bytes they are given.
        /// </summary>
        private byte[] image1;
        private byte[] image2;

        /// <summary>
        /// This may be null. Every setter checks it before calling SetModified.
        /// </summary>
        private readonly IModifyEnqueue gradingDefinition;

        /// <summary>
        /// Bounding box for the preview images built by CreateBitmapSourceFromBitmap; larger images
        /// are scaled onto a canvas of exactly this size.
        /// </summary>
        private const int PicWidth = 300;
        private const int PicHeight = 200;

        /// <summary>
        /// The parent may be null; the item then still records data tasks and raises Changed but
        /// marks nothing modified.
        /// </summary>
        public GradingDefinitionItem(IModifyEnqueue gradingDefinition)
        {
            this.gradingDefinition = gradingDefinition;
        }

        #region Serialization

        /// <summary>
        /// Member names are written verbatim as XML attribute and element names, and Load maps them
        /// back with a case-sensitive Enum.TryParse, so renaming a member stops existing files from
        /// loading that value. For the same reason v and V are distinct tags.
        /// </summary>
        enum XmlTag
        {
            D,  // DeliverDate
            K,  // KnittingTechnology
            G,  // GaugeId
            S,  // Season
            N,  // StyleNumber
            B,  // CustomerNumber
            C,  // Customer
            A,  // ArticleDescription
            R,  // Retailer
            T,  // Technician
            L,  // LinkingGauge
            M,  // LinkingMaterial
            E,  // Comment
            I1, // Image1
            I2, // Image2
            t0, // Image1AsData
            t1, // Image2AsData
            v,
            V,
        }

        /// <summary>
        /// Replays one recorded change: Undo assigns the task's OldValue, and every other process
        /// type assigns its NewValue. Assignment goes through the public setters, so a replay also
        /// marks the parent modified and raises Changed.
        /// </summary>
        public void Process(IDataTaskRef dataTaskRef, ProcessType processType)
        {
            // The nullable cast yields null when the task's Property is not a boxed
            // GradingDefinitionProperties value, and such tasks are ignored.
            var properties = dataTaskRef.Property as GradingDefinitionProperties?;

            if (properties == null)
                return;

            switch (properties.Value)
            {
                // Each cast type must match the T that the matching setter passed to
                // AddDataTaskElementIfTransactionIsOpen: DateTime, the knitting technology enum,
                // int, string or byte[]. A mismatch throws InvalidCastException.
                case GradingDefinitionProperties.DeliverDate:
                    DeliverDate = processType == ProcessType.Undo
                        ? ((IDataTaskRef<DateTime>)dataTaskRef).OldValue
                        : ((IDataTaskRef<DateTime>)dataTaskRef).NewValue;
                    break;
                case GradingDefinitionProperties.KnittingTechnology:
                    KnittingTechnology = processType == ProcessType.Undo
                        ? ((IDataTaskRef<Lanvemex.Components.Data.PatternData.KnittingTechnology>)dataTaskRef).OldValue
                        : ((IDataTaskRef<Lanvemex.Components.Data.PatternData.KnittingTechnology>)dataTaskRef).NewValue;
                    break;
                case GradingDefinitionProperties.GaugeId:
                    GaugeId = processType == ProcessType.Undo
                        ? ((IDataTaskRef<int>)dataTaskRef).OldValue
                        : ((IDataTaskRef<int>)dataTaskRef).NewValue;
                    break;
                case GradingDefinitionProperties.Season:
                    Season = processType == ProcessType.Undo
                        ? ((IDataTaskRef<String>)dataTaskRef).OldValue
                        : ((IDataTaskRef<String>)dataTaskRef).NewValue;
                    break;
                case GradingDefinitionProperties.StyleNumber:
                    StyleNumber = processType == ProcessType.Undo
                        ? ((IDataTaskRef<String>)dataTaskRef).OldValue
                        : ((IDataTaskRef<String>)dataTaskRef).NewValue;
                    break;
                case GradingDefinitionProperties.CustomerNumber:
                    CustomerNumber = processType == ProcessType.Undo
                        ? ((IDataTaskRef<String>)dataTaskRef).OldValue
                        : ((IDataTaskRef<String>)dataTaskRef).NewValue;
                    break;
                case GradingDefinitionProperties.Customer:
                    Customer = processType == ProcessType.Undo
                        ? ((IDataTaskRef<String>)dataTaskRef).OldValue
                        : ((IDataTaskRef<String>)dataTaskRef).NewValue;
                    break;
                case GradingDefinitionProperties.ArticleDescription:
                    ArticleDescription = processType == ProcessType.Undo
                        ? ((IDataTaskRef<String>)dataTaskRef).OldValue
                        : ((IDataTaskRef<String>)dataTaskRef).NewValue;
                    break;
                case GradingDefinitionProperties.Retailer:
                    Retailer = processType == ProcessType.Undo
                        ? ((IDataTaskRef<String>)dataTaskRef).OldValue
                        : ((IDataTaskRef<String>)dataTaskRef).NewValue;
                    break;
                case GradingDefinitionProperties.Technician:
                    Technician = processType == ProcessType.Undo
                        ? ((IDataTaskRef<String>)dataTaskRef).OldValue
                        : ((IDataTaskRef<String>)dataTaskRef).NewValue;
                    break;
                case GradingDefinitionProperties.LinkingGauge:
                    LinkingGauge = processType == ProcessType.Undo
                        ? ((IDataTaskRef<String>)dataTaskRef).OldValue
                        : ((IDataTaskRef<String>)dataTaskRef).NewValue;
                    break;
                case GradingDefinitionProperties.LinkingMaterial:
                    LinkingMaterial = processType == ProcessType.Undo
                        ? ((IDataTaskRef<String>)dataTaskRef).OldValue
                        : ((IDataTaskRef<String>)dataTaskRef).NewValue;
                    break;
                case GradingDefinitionProperties.Comment:
                    Comment = processType == ProcessType.Undo
                        ? ((IDataTaskRef<String>)dataTaskRef).OldValue
                        : ((IDataTaskRef<String>)dataTaskRef).NewValue;
                    break;
                case GradingDefinitionProperties.Image1AsData:
                    Image1AsData = processType == ProcessType.Undo
                        ? ((IDataTaskRef<byte[]>)dataTaskRef).OldValue
                        : ((IDataTaskRef<byte[]>)dataTaskRef).NewValue;
                    break;
                case GradingDefinitionProperties.Image2AsData:
                    Image2AsData = processType == ProcessType.Undo
                        ? ((IDataTaskRef<byte[]>)dataTaskRef).OldValue
                        : ((IDataTaskRef<byte[]>)dataTaskRef).NewValue;
                    break;
                // A GradingDefinitionProperties value with no case here is rejected instead of
                // being skipped silently.
                default:
                    throw new ArgumentException();
            }
        }

        /// <summary>
        /// Passes the current value as actual and the incoming value as notActual, together with
        /// the property id that Process later switches on. Nothing is recorded when there is no
        /// TransactionManager instance.
        /// </summary>
        private void AddDataTaskElementIfTransactionIsOpen<T>(T actual, T notActual, Enum gradingDefinitionProperties)
        {
            var transactionManager = TransactionManager.Instance;
            if (transactionManager == null)
            {
                return;
            }

            transactionManager.AddDataTaskElementIfTransactionIsOpen(this, actual, notActual, gradingDefinitionProperties);
        }

        /// <summary>
        /// Writes the fields as attributes of targetNode, using the version the schema reports for
        /// the ungraded piece definition component. Returns null without touching the node when
        /// that version is None.
        /// </summary>
        public XElement Save(IStorageSchema schema, XElement targetNode)
        {
            int ungradedStorageSchemaVersion = schema.GetVersion(StorageComponent.UngradedPieceDefinition);
            if (ungradedStorageSchemaVersion == StorageSchemaVersion.None)
                return null;

            // The version goes into attribute v, which Load reads first.
            targetNode.SetAttributeValue(XmlTag.v, ungradedStorageSchemaVersion);
            switch (ungradedStorageSchemaVersion)
            {
                // Any version other than 16 throws below, so adding a schema version needs a new
                // case here and in Load.
                case StorageSchemaVersion.StorageSchemaVersion16:
                    // ToBinary keeps the DateTime kind with the ticks; Load reverses it with
                    // DateTime.FromBinary.
                    targetNode.SetAttributeValue(XmlTag.D, DeliverDate.ToBinary());
                    // Default values are left out, for example a gauge id of 0. Load then leaves
                    // those fields at whatever they already held.
                    if (knittingTechnology != default) targetNode.SetAttributeValue(XmlTag.K, knittingTechnology);
                    if (gaugeId != default) targetNode.SetAttributeValue(XmlTag.G, gaugeId);
                    // IsNullOrEmpty treats null and empty alike, so a property set to null is
                    // simply not written.
                    if (!string.IsNullOrEmpty(season)) targetNode.SetAttributeValue(XmlTag.S, season);
                    if (!string.IsNullOrEmpty(styleNumber)) targetNode.SetAttributeValue(XmlTag.N, styleNumber);
                    if (!string.IsNullOrEmpty(customerNumber)) targetNode.SetAttributeValue(XmlTag.B, customerNumber);
                    if (!string.IsNullOrEmpty(customer)) targetNode.SetAttributeValue(XmlTag.C, customer);
                    if (!string.IsNullOrEmpty(articleDescription)) targetNode.SetAttributeValue(XmlTag.A, articleDescription);
                    if (!string.IsNullOrEmpty(retailer)) targetNode.SetAttributeValue(XmlTag.R, retailer);
                    if (!string.IsNullOrEmpty(technician)) targetNode.SetAttributeValue(XmlTag.T, technician);
                    if (!string.IsNullOrEmpty(linkingGauge)) targetNode.SetAttributeValue(XmlTag.L, linkingGauge);
                    if (!string.IsNullOrEmpty(linkingMaterial)) targetNode.SetAttributeValue(XmlTag.M, linkingMaterial);
                    if (!string.IsNullOrEmpty(comment)) targetNode.SetAttributeValue(XmlTag.E, comment);
                    // Image bytes go into attributes t0 and t1 as hex text, which Load decodes
                    // with FromHex.
                    if (image1 != null) targetNode.SetAttributeValue(XmlTag.t0, image1.ToHex());
                    if (image2 != null) targetNode.SetAttributeValue(XmlTag.t1, image2.ToHex());
                    break;
                default:
                    throw new LanvemexInvalidOperationException(
                        GetType().Name + ": Unable to save GradingDefinition for unsupported StorageSchemaVersion " + ungradedStorageSchemaVersion);
            }

            // The node is handed back only when IsContentFree reports that it has content;
            // otherwise the caller receives null.
            return targetNode.IsContentFree() ? null : targetNode;
        }

        /// <summary>
        /// Returns false and changes nothing when the version is missing, invalid or not 16.
        /// Otherwise it applies every recognised attribute and child element and returns true, even
        /// when individual values produced errors or warnings.
        /// </summary>
        public bool Load(XElement node)
        {
            // Tag v is read first and V only as a fallback. Both are then skipped in the attribute
            // loop.
            int? storageSchemaVersion = node.ReadVersion(XmlTag.v);
            if (!storageSchemaVersion.IsValid())
            {
                storageSchemaVersion = node.ReadVersion(XmlTag.V);
            }
            if (storageSchemaVersion.IsValid())
            {
                switch (storageSchemaVersion.Value)
                {
                    case StorageSchemaVersion.StorageSchemaVersion16:
                        {
                            break;
                        }
                    default:
                        {
                            return false;
                        }
                }
            }
            else
            {
                return false;
            }

            // Attributes missing from the node leave their fields unchanged. Loading into a used
            // item therefore keeps its earlier values for those fields.
            foreach (var attribute in node.Attributes())
            {
                XmlTag xmlTag;
                // A name that is not an XmlTag member is reported as an unknown member and the
                // loop continues with the next attribute.
                if (!Enum.TryParse(attribute.Name.ToString(), out xmlTag))
                {
                    FileReport.AddWarning(node.Name.ToString(), attribute.Name.ToString(), WarningType.UnknownMember);
                    continue;
                }
                long deliverDateTicks;
                switch (xmlTag)
                {
                    case XmlTag.v:
                        // Ignored
                        break;
                    case XmlTag.V:
                        // Ignored
                        break;
                    case XmlTag.D:
                        // On a parse failure the error is reported and deliverDate keeps its
                        // previous value, because the assignment below is skipped.
                        if (!Int64.TryParse(attribute.Value, out deliverDateTicks))
                        {
                            FileReport.AddError(node.Name.ToString(), xmlTag, ErrorType.InvalidData, true);
                            break;
                        }

                        // Writes the field directly, so loading records no data task, does not
                        // call SetModified and raises no Changed event.
                        deliverDate = DateTime.FromBinary(deliverDateTicks);
                        break;
                    case XmlTag.K:
                        // The field itself is the out target. A failed parse therefore resets it
                        // to the default enum value as well as reporting the error. Enum.TryParse
                        // also accepts numeric text, so "7" parses even if no member has that
                        // value.
                        if (!Enum.TryParse(attribute.Value, out knittingTechnology))
                        {
                            FileReport.AddError(node.Name.ToString(), xmlTag, ErrorType.InvalidData, true);
                        }
                        break;
                    case XmlTag.G:
                        // As with K, a failed parse sets gaugeId to 0 and reports the error. For
                        // example, "12a" gives 0.
                        if (!int.TryParse(attribute.Value, out gaugeId))
                        {
                            FileReport.AddError(node.Name.ToString(), xmlTag, ErrorType.InvalidData, true);
                        }
                        break;
                    case XmlTag.S:
                        // Text attributes are copied as-is, and an empty attribute value gives an
                        // empty string.
                        season = attribute.Value;
                        break;
                    case XmlTag.N:
                        styleNumber = attribute.Value;
                        break;
                    case XmlTag.B:
                        customerNumber = attribute.Value;
                        break;
                    case XmlTag.C:
                        customer = attribute.Value;
                        break;
                    case XmlTag.A:
                        articleDescription = attribute.Value;
                        break;
                    case XmlTag.R:
                        retailer = attribute.Value;
                        break;
                    case XmlTag.T:
                        technician = attribute.Value;
                        break;
                    case XmlTag.L:
                        linkingGauge = attribute.Value;
                        break;
                    case XmlTag.M:
                        linkingMaterial = attribute.Value;
                        break;
                    case XmlTag.E:
                        comment = attribute.Value;
                        break;
                    case XmlTag.t0:
                        // The decoded bytes are stored without checking that they form a valid
                        // image. A bad image only fails when Image1 or ImageSource1 is read.
                        image1 = attribute.Value.FromHex();
                        break;
                    case XmlTag.t1:
                        image2 = attribute.Value.FromHex();
                        break;
                    // Known tags that only make sense as child elements, such as I1, land here and
                    // are reported as unknown members.
                    default:
                        FileReport.AddWarning(node.Name.ToString(), xmlTag.ToString(), WarningType.UnknownMember);
                        break;
                }
            }

            // Child elements are processed after all attributes. When a node has both t0 and I1,
            // the I1 image wins.
            foreach (var childNode in node.Elements())
            {
                XmlTag xmlTag;
                if (!Enum.TryParse(childNode.Name.ToString(), out xmlTag))
                {
                    FileReport.AddWarning(node.Name.ToString(), childNode.Name.ToString(), WarningType.UnknownMember);
                    continue;
                }
                switch (xmlTag)
                {
                    // The image goes through the Image1 setter, unlike the attribute path. It is
                    // re-encoded as PNG and records a data task, marks the parent modified and
                    // raises Changed.
                    case XmlTag.I1:
                        {
                            // Old file format for Image1
                            Image1 = new Bitmap(new MemoryStream(childNode.Value.FromHex()));
                            break;
                        }
                    case XmlTag.I2:
                        {
                            // Old file format for Image2
                            Image2 = new Bitmap(new MemoryStream(childNode.Value.FromHex()));
                            break;
                        }
                    // Known attribute-only tags used as element names, such as t0, are reported as
                    // unknown members here.
                    default:
                        FileReport.AddWarning(node.Name.ToString(), xmlTag.ToString(), WarningType.UnknownMember);
                        break;
                }
            }
            return true;
        }

        #endregion

        #region IGradingDefinition Members

        /// <summary>
        /// Subscriptions are stored in changedHandlers instead of a compiler-generated delegate
        /// field. Each notification carries the id of the property that changed.
        /// </summary>
        public event EventHandler<EventArgs<GradingDefinitionProperties>> Changed
        {
            add
            {
                changedHandlers.Add(value);
            }
            remove
            {
                changedHandlers.Remove(value);
            }
        }

        /// <summary>
        /// Gets or sets the DeliverDate
        /// </summary>
        public DateTime DeliverDate
        {
            get
            {
                return deliverDate;
            }
            set
            {
                // Equal values return early, so assigning the same date records nothing, marks
                // nothing and raises nothing.
                if (deliverDate != value)
                {
                    // Must run before the field is overwritten; afterwards the old value would be
                    // lost and both recorded values would equal the new one.
                    AddDataTaskElementIfTransactionIsOpen(deliverDate, value, GradingDefinitionProperties.DeliverDate);

                    deliverDate = value;
                    // The parent is notified before subscribers, so handlers of Changed already
                    // see it marked modified.
                    var parent = gradingDefinition;
                    if (parent != null)
                        parent.SetModified();
                    RaiseChanged(GradingDefinitionProperties.DeliverDate);
                }
            }
        }

        /// <summary>
        /// Gets or sets the KnittingTechnology
        /// </summary>
        public Lanvemex.Components.Data.PatternData.KnittingTechnology KnittingTechnology
        {
            get
            {
                return knittingTechnology;
            }
            set
            {
                // Each remaining setter follows the DeliverDate sequence: compare, record old and
                // new value, write, notify the parent, raise Changed.
                if (knittingTechnology != value)
                {
                    AddDataTaskElementIfTransactionIsOpen(knittingTechnology, value, GradingDefinitionProperties.KnittingTechnology);

                    knittingTechnology = value;
                    var parent = gradingDefinition;
                    if (parent != null)
                        parent.SetModified();
                    RaiseChanged(GradingDefinitionProperties.KnittingTechnology);
                }
            }
        }

        /// <summary>
        /// Gets or sets the GaugeId
        /// </summary>
        public int GaugeId
        {
            get
            {
                return gaugeId;
            }
            set
            {
                // Any int is accepted, including 0. Note that Save does not write 0, so after a
                // round trip through Save and Load into a fresh item a gauge id of 0 reads back as
                // 0 only by default.
                if (gaugeId != value)
                {
                    AddDataTaskElementIfTransactionIsOpen(gaugeId, value, GradingDefinitionProperties.GaugeId);

                    gaugeId = value;
                    var parent = gradingDefinition;
                    if (parent != null)
                        parent.SetModified();
                    RaiseChanged(GradingDefinitionProperties.GaugeId);
                }
            }
        }

        /// <summary>
        /// Gets or sets the Season
        /// </summary>
        public string Season
        {
            get
            {
                return season;
            }
            set
            {
                // String inequality compares contents, so assigning an equal copy is not a change.
                // Null and empty differ here, so switching between them records a task and raises
                // Changed.
                if (season != value)
                {
                    AddDataTaskElementIfTransactionIsOpen(season, value, GradingDefinitionProperties.Season);

                    season = value;
                    var parent = gradingDefinition;
                    if (parent != null)
                        parent.SetModified();
                    RaiseChanged(GradingDefinitionProperties.Season);
                }
            }
        }

        /// <summary>
        /// Gets or sets the StyleNumber
        /// </summary>
        public string StyleNumber
        {
            get
            {
                return styleNumber;
            }
            set
            {
                // Same sequence as DeliverDate, keyed by StyleNumber.
                if (styleNumber != value)
                {
                    AddDataTaskElementIfTransactionIsOpen(styleNumber, value, GradingDefinitionProperties.StyleNumber);

                    styleNumber = value;
                    var parent = gradingDefinition;
                    if (parent != null)
                        parent.SetModified();
                    RaiseChanged(GradingDefinitionProperties.StyleNumber);
                }
            }
        }

        /// <summary>
        /// Gets or sets the CustomerNumber
        /// </summary>
        public string CustomerNumber
        {
            get
            {
                return customerNumber;
            }
            set
            {
                // Same sequence as DeliverDate, keyed by CustomerNumber.
                if (customerNumber != value)
                {
                    AddDataTaskElementIfTransactionIsOpen(customerNumber, value, GradingDefinitionProperties.CustomerNumber);

                    customerNumber = value;
                    var parent = gradingDefinition;
                    if (parent != null)
                        parent.SetModified();
                    RaiseChanged(GradingDefinitionProperties.CustomerNumber);
                }
            }
        }

        /// <summary>
        /// Gets or sets the Customer
        /// </summary>
        public string Customer
        {
            get
            {
                return customer;
            }
            set
            {
                // Same sequence as DeliverDate, keyed by Customer.
                if (customer != value)
                {
                    AddDataTaskElementIfTransactionIsOpen(customer, value, GradingDefinitionProperties.Customer);

                    customer = value;
                    var parent = gradingDefinition;
                    if (parent != null)
                        parent.SetModified();
                    RaiseChanged(GradingDefinitionProperties.Customer);
                }
            }
        }

        /// <summary>
        /// Gets or sets the ArticleDescription
        /// </summary>
        public string ArticleDescription
        {
            get
            {
                return articleDescription;
            }
            set
            {
                // Same sequence as DeliverDate, keyed by ArticleDescription.
                if (articleDescription != value)
                {
                    AddDataTaskElementIfTransactionIsOpen(articleDescription, value, GradingDefinitionProperties.ArticleDescription);

                    articleDescription = value;
                    var parent = gradingDefinition;
                    if (parent != null)
                        parent.SetModified();
                    RaiseChanged(GradingDefinitionProperties.ArticleDescription);
                }
            }
        }

        /// <summary>
        /// Gets or sets the Retailer
        /// </summary>
        public string Retailer
        {
            get
            {
                return retailer;
            }
            set
            {
                // Same sequence as DeliverDate, keyed by Retailer.
                if (retailer != value)
                {
                    AddDataTaskElementIfTransactionIsOpen(retailer, value, GradingDefinitionProperties.Retailer);

                    retailer = value;
                    var parent = gradingDefinition;
                    if (parent != null)
                        parent.SetModified();
                    RaiseChanged(GradingDefinitionProperties.Retailer);
                }
            }
        }

        /// <summary>
        /// Serialized under tag T and replayed by Process like the other text properties.
        /// </summary>
        public string Technician
        {
            get
            {
                return technician;
            }
            set
            {
                if (technician != value)
                {
                    AddDataTaskElementIfTransactionIsOpen(technician, value, GradingDefinitionProperties.Technician);

                    technician = value;
                    var parent = gradingDefinition;
                    if (parent != null)
                        parent.SetModified();
                    RaiseChanged(GradingDefinitionProperties.Technician);
                }
            }
        }

        /// <summary>
        /// Gets or sets the LinkingGauge
        /// </summary>
        public string LinkingGauge
        {
            get
            {
                return linkingGauge;
            }
            set
            {
                // Same sequence as DeliverDate, keyed by LinkingGauge.
                if (linkingGauge != value)
                {
                    AddDataTaskElementIfTransactionIsOpen(linkingGauge, value, GradingDefinitionProperties.LinkingGauge);

                    linkingGauge = value;
                    var parent = gradingDefinition;
                    if (parent != null)
                        parent.SetModified();
                    RaiseChanged(GradingDefinitionProperties.LinkingGauge);
                }
            }
        }

        /// <summary>
        /// Gets or sets the LinkingMaterial
        /// </summary>
        public string LinkingMaterial
        {
            get
            {
                return linkingMaterial;
            }
            set
            {
                // Same sequence as DeliverDate, keyed by LinkingMaterial.
                if (linkingMaterial != value)
                {
                    AddDataTaskElementIfTransactionIsOpen(linkingMaterial, value, GradingDefinitionProperties.LinkingMaterial);

                    linkingMaterial = value;
                    var parent = gradingDefinition;
                    if (parent != null)
                        parent.SetModified();
                    RaiseChanged(GradingDefinitionProperties.LinkingMaterial);
                }
            }
        }

        /// <summary>
        /// Gets or sets the Comment
        /// </summary>
        public string Comment
        {
            get
            {
                return comment;
            }
            set
            {
                // Same sequence as DeliverDate, keyed by Comment.
                if (comment != value)
                {
                    AddDataTaskElementIfTransactionIsOpen(comment, value, GradingDefinitionProperties.Comment);

                    comment = value;
                    var parent = gradingDefinition;
                    if (parent != null)
                        parent.SetModified();
                    RaiseChanged(GradingDefinitionProperties.Comment);
                }
            }
        }

        /// <summary>
        /// The image associated with the piece goods. If not set returns null.
        /// </summary>
        [XmlIgnore]
        public Bitmap Image1
        {
            get
            {
                // Every read decodes the stored bytes again, so each call returns a new Bitmap
                // object. Changes made to one returned bitmap are not stored.
                if (image1 is null)
                {
                    return null;
                }

                var byteStream = new MemoryStream(image1);
                return (Bitmap)Image.FromStream(byteStream);
            }

            set
            {
                if (!(value is null))
                {
                    // The incoming bitmap is cloned and the clone is encoded. The caller's bitmap
                    // is only read, and the caller still owns it.
                    using var picture = (Bitmap)value.Clone();

                    using var byteStream = new MemoryStream();
                    picture.Save(byteStream, DrawingImaging.ImageFormat.Png);
                    // Assignment goes through Image1AsData, so setting a bitmap records a data
                    // task under Image1AsData. That is the id Process replays.
                    Image1AsData = byteStream.ToArray();
                }
                else
                {
                    // Clearing the image stores null, which Save then omits.
                    Image1AsData = null;
                }
            }
        }

        public byte[] Image1AsData
        {
            get
            {
                return image1;
            }
            set
            {
                // Arrays are compared by reference. A new array with identical bytes still counts
                // as a change, and so does every bitmap assignment, since it always produces a
                // fresh array.
                if (image1 != value)
                {
                    AddDataTaskElementIfTransactionIsOpen(image1, value, GradingDefinitionProperties.Image1AsData);

                    image1 = value;
                    var parent = gradingDefinition;
                    if (parent != null)
                        parent.SetModified();
                    RaiseChanged(GradingDefinitionProperties.Image1AsData);
                }
            }
        }

        /// <summary>
        /// Rebuilt on each read from a freshly decoded Image1, scaled to the preview box if needed;
        /// null when there is no image.
        /// </summary>
        public BitmapSource ImageSource1
        {
            get
            {
                return CreateBitmapSourceFromBitmap(Image1);
            }
        }

        /// <summary>
        /// The image associated with the piece goods. If not set returns null.
        /// </summary>
        [XmlIgnore]
        public Bitmap Image2
        {
            // Same decoding as Image1, applied to image2.
            get
            {
                if (image2 is null)
                {
                    return null;
                }

                var byteStream = new MemoryStream(image2);
                return (Bitmap)Image.FromStream(byteStream);
            }

            set
            {
                // Same PNG encoding path as Image1, ending in Image2AsData.
                if (!(value is null))
                {
                    using var picture = (Bitmap)value.Clone();

                    using var byteStream = new MemoryStream();
                    picture.Save(byteStream, DrawingImaging.ImageFormat.Png);
                    Image2AsData = byteStream.ToArray();
                }
                else
                {
                    Image2AsData = null;
                }
            }
        }

        public byte[] Image2AsData
        {
            get
            {
                return image2;
            }
            set
            {
                // Same reference comparison and change sequence as Image1AsData, keyed by
                // Image2AsData.
                if (image2 != value)
                {
                    AddDataTaskElementIfTransactionIsOpen(image2, value, GradingDefinitionProperties.Image2AsData);

                    image2 = value;
                    var parent = gradingDefinition;
                    if (parent != null)
                        parent.SetModified();
                    RaiseChanged(GradingDefinitionProperties.Image2AsData);
                }
            }
        }

        /// <summary>
        /// Preview of Image2, built the same way as ImageSource1.
        /// </summary>
        public BitmapSource ImageSource2
        {
            get
            {
                return CreateBitmapSourceFromBitmap(Image2);
            }
        }

        /// <summary>
        /// Converts a GDI+ bitmap into a WPF BitmapImage. Images that fit within 300 x 200 in both
        /// dimensions keep their size; larger ones are scaled with their aspect ratio kept and
        /// centred on a 300 x 200 canvas.
        /// </summary>
        private BitmapImage CreateBitmapSourceFromBitmap(Bitmap bitmap)
        {
            if (bitmap is null)
            {
                return null;
            }

            var originalBmp = bitmap;

            // One oversize side is enough. For example, 320 x 100 is scaled even though its height
            // fits.
            if (bitmap.Width > PicWidth || bitmap.Height > PicHeight)
            {
                int height;
                int width;
                int x;
                int y;

                // Images taller than the 3:2 canvas are fitted to the height. For 400 x 800, width =
                // 400*200/800 = 100 and x = (300-100)/2 = 100, with y = 0.
                if (bitmap.Height * PicWidth > bitmap.Width * PicHeight)
                {
                    // Integer division truncates, so odd ratios can leave a one-pixel difference
                    // in the margins.
                    width = bitmap.Width * PicHeight / bitmap.Height;
                    height = PicHeight;
                    x = (PicWidth - width) / 2;
                    y = 0;
                }
                else
                {
                    width = PicWidth;
                    height = bitmap.Height * PicWidth / bitmap.Width;
                    x = 0;
                    y = (PicHeight - height) / 2;
                }

                // The margins are left as the new bitmap's initial pixels; only the scaled
                // rectangle is drawn.
                originalBmp = new Bitmap(PicWidth, PicHeight);
                using (var graphics = Graphics.FromImage(originalBmp))
                {
                    graphics.CompositingQuality = System.Drawing.Drawing2D.CompositingQuality.HighSpeed;
                    graphics.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.Bilinear;
                    graphics.DrawImage(bitmap, x, y, width, height);
                }
            }

            var bi = new BitmapImage();

            var stream = new MemoryStream();
            // The bitmap is encoded as BMP into memory for the WPF decoder to read.
            originalBmp.Save(stream, DrawingImaging.ImageFormat.Bmp);
            // Rewinds the stream, since saving left its position at the end, where the decoder
            // would find no data.
            stream.Position = 0;

            bi.BeginInit();
            bi.StreamSource = stream;
            // IgnoreImageCache forces a fresh decode, and OnLoad decodes all pixels during
            // EndInit. The returned image therefore holds its own pixel data once EndInit returns.
            bi.CreateOptions = BitmapCreateOptions.IgnoreImageCache;
            bi.CacheOption = BitmapCacheOption.OnLoad;
            bi.EndInit();

            return bi;
        }

        #endregion

        /// <summary>
        /// Raised after the field and the parent state are updated, with this item as sender and
        /// the changed property as the event argument.
        /// </summary>
        private void RaiseChanged(GradingDefinitionProperties properties)
        {
            changedHandlers.FireEvent(this, new EventArgs<GradingDefinitionProperties>(properties));
        }
    }
}

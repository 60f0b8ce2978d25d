/*
 * Holds the placement and display state every print item shares (an id, position, scale, rotation,
 * and the customized and hidden flags) and moves that state to and from XML. Each setter that
 * changes a value calls the owning collection's Refresh, so the presenter must be set before any
 * setter runs; the constructor sets it first. Save writes only values that differ from their
 * defaults. Load reads them back by attribute name and writes the fields directly, so loading
 * triggers no refresh. Derived items keep their own data on the node they are given and nest this
 * state in an inner child element.
 */
using System;
using System.Globalization;
using System.Xml.Linq;
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData;
using static Lanvemex.Components.Data.PatternData.FileReport;
using Lanvemex.Components.Data.PatternData.PrintData;
using Lanvemex.Vision.Views.Translations.DataAccess;

namespace Lanvemex.Vision.PrintItem
{
    internal class BasePrintItem : IPrintItemBase, IDataContract, IPrintItemBaseRw, ILanvemexCloneable<BasePrintItem>
    {
        private Position<double> position;

        /// <summary>
        /// Starts at 1.0, the value Save treats as the default and leaves unwritten; Scale never
        /// changes it.
        /// </summary>
        private double scaling = 1.0;

        private double rotation;

        private bool isCustomized;

        private bool isHidden;

        /// <summary>
        /// The collection told to refresh on each change. Every setter that refreshes reads it, so
        /// it must be non-null before properties are set.
        /// </summary>
        private PrintItemCollection presenter;

        private Guid id;

        /// <summary>
        /// Each new item gets a fresh Guid. The flag is written to the field, not the property, so
        /// construction does not call Refresh.
        /// </summary>
        internal BasePrintItem(PrintItemCollection presenter, bool isCustomized = false)
        {
            this.Presenter = presenter;
            this.Id = Guid.NewGuid();
            this.isCustomized = isCustomized;
        }

        public BasePrintItem LanvemexClone()
        {
            // MemberwiseClone copies the fields shallowly, so the clone shares this item's
            // presenter, id and position. Marking it customized goes through the property, so the
            // presenter refreshes when the flag was false before.
            BasePrintItem clone = (BasePrintItem)this.MemberwiseClone();
            clone.IsCustomized = true;
            return clone;
        }

        public PrintItemCollection Presenter
        {
            protected get
            {
                return this.presenter;
            }
            set
            {
                this.presenter = value;
            }
        }

        /// <summary>
        /// Gets or sets the id of the designer window the item is placed in (kept as set, not saved).
        /// </summary>
        public Guid WindowId { get; set; }

        public Guid Id
        {
            get
            {
                return this.id;
            }
            protected set
            {
                this.id = value;
            }
        }

        public bool IsCustomized
        {
            get
            {
                return this.isCustomized;
            }
            set
            {
                // Refresh runs only when the flag actually changes. The same guard in the other
                // setters keeps repeated equal assignments from redrawing.
                if (this.isCustomized != value)
                {
                    this.isCustomized = value;
                    this.Presenter.Refresh();
                }
            }
        }

        /// <summary>
        /// An item holds something to print unless its kind says otherwise (text and image items).
        /// </summary>
        public virtual bool IsEmpty
        {
            get { return false; }
        }

        public bool IsHidden
        {
            get
            {
                return this.isHidden;
            }
            set
            {
                if (this.isHidden != value)
                {
                    this.isHidden = value;
                    this.Presenter.Refresh();
                }
            }
        }

        /// <summary>
        /// Keeps the value set (a shape size's layout clears it, A's PrintItemsPresenter.Update); an
        /// item shows its text until then.
        /// </summary>
        public bool HasText { get; set; } = true;

        /// <summary>
        /// Keeps the value set; nothing fixes an item, and it is not saved.
        /// </summary>
        public bool IsFixed { get; set; }

        /// <summary>
        /// The item's width and height on its page, set by the page editor (kept as set, not saved);
        /// unset (a loaded item) they are NaN, which the page's elements take as their own size.
        /// </summary>
        public double Width { get; set; } = double.NaN;

        public double Height { get; set; } = double.NaN;

        public Position<double> Position
        {
            get
            {
                return this.position;
            }
            set
            {
                if (this.position != value)
                {
                    this.position = value;
                    this.Presenter.Refresh();
                }
            }
        }

        public double Rotation
        {
            get
            {
                return this.rotation;
            }
            set
            {
                // Equals is used rather than !=, which makes NaN compare equal to NaN, so
                // assigning NaN a second time does not refresh.
                if (!this.rotation.Equals(value))
                {
                    this.rotation = value;
                    this.Presenter.Refresh();
                }
            }
        }

        public double Scaling
        {
            get
            {
                return this.scaling;
            }
            set
            {
                if (!this.scaling.Equals(value))
                {
                    this.scaling = value;
                    this.Presenter.Refresh();
                }
            }
        }

        public virtual XElement Save(IStorageSchema schema, XElement targetNode)
        {
            // Under v1 nothing is written and null is returned; any version other than v1 or v2
            // throws.
            RelevantVersion schemaVersion = (RelevantVersion)schema.GetVersion(A.UOV.PrintItem);
            if (schemaVersion == RelevantVersion.v1)
            {
                return null;
            }
            if (schemaVersion != RelevantVersion.v2)
            {
                throw new InvalidOperationException(this.GetType().Name + " unknown " + schemaVersion);
            }
            // Each value is written only when it differs from its default, so an untouched item
            // produces few attributes. For example, a new item at the empty position with scaling
            // 1 and rotation 0 gets only v2id and then vers.
            if (this.Id != Guid.Empty)
            {
                targetNode.SetAttributeValue("v2id", this.Id);
            }
            if (this.isCustomized)
            {
                targetNode.SetAttributeValue("customized", this.isCustomized);
            }
            if (this.position != Position<double>.Empty)
            {
                targetNode.SetAttributeValue("p", this.position);
            }
            if (!this.scaling.Equals(1.0))
            {
                targetNode.SetAttributeValue("s", this.scaling);
            }
            if (!this.rotation.Equals(0.0))
            {
                targetNode.SetAttributeValue("r", this.rotation);
            }
            if (this.isHidden)
            {
                targetNode.SetAttributeValue("hidden", this.isHidden);
            }
            // vers is added only after something else was written. An item with no data returns
            // null, and XContainer.Add ignores null when a derived item nests this result.
            if (targetNode.HasAttributes)
            {
                targetNode.SetAttributeValue("vers", (int)schemaVersion);
            }
            if (!targetNode.HasAttributes)
            {
                return null;
            }
            return targetNode;
        }

        public virtual bool Load(XElement node)
        {
            // A node without a version fails the load. A node with another version is accepted
            // with a warning and leaves every field as it was.
            RelevantVersion? relevantVersion = node.GetVersion();
            if (relevantVersion == null)
            {
                new ErrorAndWarningLog(node.Name.LocalName).AddError(ErrorType.E_02_Missing, node.Name.ToString(), true);
                return false;
            }
            if (relevantVersion.Value != RelevantVersion.v2)
            {
                new ErrorAndWarningLog("PrintItemBase").AddWarning(WarningType.W_03_Version, true);
                return true;
            }
            // Attributes are matched by local name in document order. Only a bad v2id stops the
            // load; other bad values are logged and the loop goes on. The fields are written
            // directly, so no Refresh runs while loading.
            foreach (XAttribute attribute in node.Attributes())
            {
                switch (attribute.Name.LocalName)
                {
                    case "v2id":
                        Guid loadedId;
                        if (!Guid.TryParse(attribute.Value, out loadedId))
                        {
                            new ErrorAndWarningLog(node.Name.LocalName)
                            {
                                AttributeName = attribute.Name.LocalName
                            }.AddError(ErrorType.E_05_3_Format, false);
                            return false;
                        }
                        this.Id = loadedId;
                        break;
                    case "customized":
                        // bool.TryParse sets the out field to false when parsing fails, so a
                        // malformed flag clears it.
                        if (!bool.TryParse(attribute.Value, out this.isCustomized))
                        {
                            new ErrorAndWarningLog(node.Name.LocalName)
                            {
                                AttributeName = attribute.Name.LocalName
                            }.AddError(ErrorType.E_05_3_Format, false);
                        }
                        break;
                    case "p":
                        if (!Position<double>.TryParse(attribute.Value, out this.position))
                        {
                            new ErrorAndWarningLog(node.Name.LocalName)
                            {
                                AttributeName = attribute.Name.LocalName
                            }.AddError(ErrorType.E_05_3_Format, false);
                        }
                        break;
                    case "s":
                        // Numbers are parsed with the invariant culture, matching the
                        // culture-independent text that XAttribute writes for doubles.
                        if (!double.TryParse(attribute.Value, NumberStyles.Float, CultureInfo.InvariantCulture.NumberFormat, out this.scaling))
                        {
                            new ErrorAndWarningLog(node.Name.LocalName)
                            {
                                AttributeName = attribute.Name.LocalName
                            }.AddError(ErrorType.E_05_3_Format, false);
                        }
                        break;
                    case "r":
                        if (!double.TryParse(attribute.Value, NumberStyles.Float, CultureInfo.InvariantCulture.NumberFormat, out this.rotation))
                        {
                            new ErrorAndWarningLog(node.Name.LocalName)
                            {
                                AttributeName = attribute.Name.LocalName
                            }.AddError(ErrorType.E_05_3_Format, false);
                        }
                        break;
                    case "hidden":
                        if (!bool.TryParse(attribute.Value, out this.isHidden))
                        {
                            new ErrorAndWarningLog(node.Name.LocalName)
                            {
                                AttributeName = attribute.Name.LocalName
                            }.AddError(ErrorType.E_05_3_Format, false);
                        }
                        break;
                    // vers was already read through GetVersion, so it is skipped here rather than
                    // warned about as unknown.
                    case "vers":
                        break;
                    default:
                        new ErrorAndWarningLog(node.Name.LocalName).AddWarning(WarningType.W_04_Attribute, attribute.Name.LocalName);
                        break;
                }
            }
            return true;
        }

        /// <summary>
        /// Only the position is scaled, per axis; scaling and rotation are left alone. For example,
        /// (10, 20) with xScale 2 and yScale 0.5 becomes (20, 10). Going through the property
        /// refreshes once if the point changed.
        /// </summary>
        public virtual void Scale(double xScale, double yScale)
        {
            this.Position = new Position<double>(this.Position.X * xScale, this.Position.Y * yScale);
        }
    }
}

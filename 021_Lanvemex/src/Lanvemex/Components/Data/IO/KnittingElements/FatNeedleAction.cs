/*
 * Represents a needle action element of the knitting element allocation table, holding a front and
 * a rear needle action id plus a description, kept in step with an XML node and shown as a
 * thumbnail. New elements start with an empty description. Loaded elements take their values from
 * Load, which accepts either property-named attributes or the tag names. Property setters call
 * Set, which writes into the bound XmlNode and picks tag-named or property-named attributes by the
 * schema's file type, then clear the thumbnail. Thumbnail is redrawn lazily on the UI thread from
 * a symbol brush keyed by both needle actions, and Save returns the bound node or builds a new
 * element.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Media;
using Lanvemex.Components.Data.PatternData.State;
using Lanvemex.Components.Data.PatternData.Tables;
using Lanvemex.Components.Data.Vectors;

namespace Lanvemex.Components.Data.IO.KnittingElements
{
    using FatTagNames = FatNeedleAction.XTagNames;

    internal sealed class FatNeedleAction : FatElementBase, IFatNeedleAction
    {
        /// <summary>
        /// Attribute names for the XML form. Save writes FileType and RowIndex. For the
        /// PatternMakerData file type, Set stores the front action, rear action and description
        /// under FatNeedleAction, FatNeedleAction_R and FatDescription, and Load falls back to
        /// these names when the property-named attribute is absent.
        /// </summary>
        internal enum XTagNames
        {
            FatElementKey,
            FileType,
            RowIndex,
            FatNeedleAction,
            FatNeedleAction_R,
            FatDescription,
        }


        /// <summary>
        /// Side, in device-independent units, of the square the thumbnail is drawn into (64 by 64).
        /// </summary>
        private const int DefaultWidth = 64;

        private string _description;
        private NeedleActionId _frontNeedleAction;
        private NeedleActionId _rearNeedleAction;
        /// <summary>
        /// Fetched on the first thumbnail draw and kept for every later draw.
        /// </summary>
        private IKnitVectorCache _vectorCache;
        /// <summary>
        /// Null means the image must be drawn again on the next read of Thumbnail.
        /// </summary>
        private ImageSource thumbnail;


        public FatNeedleAction(KnittingElementAllocationTable newAllocationTable, Guid newGuid) : base(newAllocationTable, newGuid)
        {
            // Description goes through its setter, so the deleted check, Set and the thumbnail
            // clearing run as they do for any later change.
            this.Description = this.GetDefaultDescription(newAllocationTable.FatStorageSchema);
        }

        public FatNeedleAction(KnittingElementAllocationTable newAllocationTable, System.Xml.Linq.XElement fatXmlElement) : base(newAllocationTable)
        {
            // Fields that fatXmlElement does not supply keep their defaults; Description stays
            // null unless an attribute gives it a value.
            var success = this.Load(fatXmlElement);
        }

 

        public string Description
        {
            get
            {
                return _description;
            }

            set
            {
                // Changes are ignored when the table marks this element deleted, and also when the
                // value equals the current one (ordinal comparison), so in those cases no XML
                // write or notification happens.
                if (!this.FAT.IsDeleted(this.Id))
                {
                    if (!string.Equals(value, _description))
                    {
                        _description = value;
                        this.Set(nameof(this.Description));
                        this.InvalidateThumbnail(nameof(this.Description));
                    }
                }
            }
        }
 

        public NeedleActionId FrontNeedleAction
        {
            get
            {
                return _frontNeedleAction;
            }

            set
            {
                // Unlike Description, there is no equality or deleted check here, so every
                // assignment writes to the XML and clears the thumbnail.
                _frontNeedleAction = value;
                this.Set(nameof(this.FrontNeedleAction));
                this.InvalidateThumbnail(nameof(this.FrontNeedleAction));
            }
        }


        public NeedleActionId RearNeedleAction
        {
            get
            {
                return _rearNeedleAction;
            }

            set
            {
                _rearNeedleAction = value;
                this.Set(nameof(this.RearNeedleAction));
                this.InvalidateThumbnail(nameof(this.RearNeedleAction));
            }
        }


        public override System.Windows.Media.ImageSource Thumbnail
        {
            get
            {
                if (this.thumbnail == null)
                {
                    // Drawing creates WPF drawing objects, so it runs on the application's
                    // dispatcher thread; a call from another thread blocks in Invoke until the
                    // draw has finished.
                    if (System.Windows.Application.Current.Dispatcher.CheckAccess())
                    {
                        this.InvalidateThumbnail();
                    }
                    else
                    {
                        System.Windows.Application.Current.Dispatcher.Invoke(() =>
                        {
                            this.InvalidateThumbnail();
                        });
                    }
                }

                return this.thumbnail;
            }
        }


        public override DragAndDropFormat ElementType
        {
            get
            {
                return DragAndDropFormat.KnittingElementDbNeedleAction;
            }
        }

        public override IFatElementBase LanvemexClone()
        {
            // The clone shares this element's table and Id. Only Name and both needle actions are
            // copied, so its Description is the constructor's default, an empty string.
            var newClone = new FatNeedleAction(this.FAT, this.Id);
            newClone.Name = this.Name;
            newClone.FrontNeedleAction = this.FrontNeedleAction;
            newClone.RearNeedleAction = this.RearNeedleAction;
            return newClone;
        }

        public override System.Xml.Linq.XElement Save(IFatStorageSchema schema)
        {
            // Once a node is bound, Set keeps it current, so it is returned as it stands and not
            // rebuilt.
            if (this.XmlNode != null)
            {
                return this.XmlNode;
            }

            var fileTypeVersion = schema.GetVersion(VersionTypes.FileType);
            var fatFormatVersion = schema.GetVersion(VersionTypes.FatFormat);

            var newElement = new System.Xml.Linq.XElement("FatNeedleAction");

            newElement.SetAttributeValue(FatTagNames.FileType.ToString(), fileTypeVersion.ToString());
            // RowIndex carries the fat format version; Load reads it back through
            // FatUtils.GetFatTagRowIndex and hands it to Read.
            newElement.SetAttributeValue(FatTagNames.RowIndex.ToString(), fatFormatVersion.ToString());

            // Write adds the base attributes for this format version before the needle action
            // attributes are added.
            this.Write(fatFormatVersion, newElement);

            // Only the FatData file type gets the needle actions and the description on a new
            // element; for other file types the element holds only what Write added.
            if (fileTypeVersion == (int)FileTypes.FatData)
            {
                newElement.SetAttributeValue(nameof(this.FrontNeedleAction), this.FrontNeedleAction.ToString());
                newElement.SetAttributeValue(nameof(this.RearNeedleAction), this.RearNeedleAction.ToString());
                // An empty or null description becomes null, so no Description attribute is
                // written.
                newElement.SetAttributeValue(nameof(this.Description), !string.IsNullOrEmpty(this.Description) ? this.Description : null);
            }

            return newElement;
        }


        internal override IFatElementBase CreateCopy()
        {
            // Unlike LanvemexClone, the copy gets a new Guid, and the table's reference counter
            // for that new Id is lowered once right after construction.
            var newTest = new FatNeedleAction(this.FAT, Guid.NewGuid());
            this.FAT.DecreaseReferenceCounter(newTest.Id);

            newTest.Name = this.Name;
            newTest.FrontNeedleAction = this.FrontNeedleAction;
            newTest.RearNeedleAction = this.RearNeedleAction;
            return (newTest);
        }


        /// <summary>
        /// Receives the changed member's name, which the compiler fills in when it is omitted. With
        /// no bound XmlNode nothing is written, and Save builds the XML later.
        /// </summary>
        internal override void Set([System.Runtime.CompilerServices.CallerMemberName] string member = "")
        {
            if (this.XmlNode == null)
            {
                return;
            }

            var fileTypeVersion = this.FAT.FatStorageSchema.GetVersion(VersionTypes.FileType);

            // The base write runs first for every member, using the current fat format version.
            base.Set(this.FAT.FatStorageSchema.GetVersion(VersionTypes.FatFormat), member);

            this.WriteOnPropertyChanged = false;

            // For PatternMakerData, each of the three members is written under its tag name and
            // the property-named attribute is removed (SetAttributeValue with null removes it), so
            // only one form remains. Example: setting RearNeedleAction writes FatNeedleAction_R
            // and drops RearNeedleAction.
            if (fileTypeVersion == (int)FileTypes.PatternMakerData)
            {
                switch (member)
                {
                    case nameof(this.FrontNeedleAction):
                        {
                            XmlNode.SetAttributeValue(FatTagNames.FatNeedleAction.ToString(), this.FrontNeedleAction.ToString());
                            XmlNode.SetAttributeValue(nameof(this.FrontNeedleAction), null);
                            break;
                        }

                    case nameof(this.RearNeedleAction):
                        {
                            XmlNode.SetAttributeValue(FatTagNames.FatNeedleAction_R.ToString(), this.RearNeedleAction.ToString());
                            XmlNode.SetAttributeValue(nameof(this.RearNeedleAction), null);
                            break;
                        }

                    case nameof(this.Description):
                        {
                            XmlNode.SetAttributeValue(FatTagNames.FatDescription.ToString(), !string.IsNullOrEmpty(this.Description) ? this.Description : null);
                            XmlNode.SetAttributeValue(nameof(this.Description), null);
                            break;
                        }

                    default:
                        {
                            // Any other member, and any member under other file types, makes
                            // RecreateXml rewrite all three values under their property names.
                            this.WriteOnPropertyChanged = true;
                            break;
                        }
                }
            }
            else
            {
                this.WriteOnPropertyChanged = true;
            }

            this.RecreateXml();
        }

        internal override bool Load(System.Xml.Linq.XElement fatXmlElement)
        {
            // FileType decides whether anything is read. RowIndex, which is 0 when missing or not
            // a number, is the version handed to Read.
            var fatElementKey = fatXmlElement.GetIntAttribute(FatTagNames.FileType);
            var fatTag = FatUtils.GetFatTagRowIndex(fatXmlElement);
            // Without a FileType attribute the load fails and no field is touched.
            if (!fatElementKey.HasValue)
            {
                return (false);
            }

            if (fatElementKey.Value != 0)
            {
                this.Read(fatTag, fatXmlElement);

                // The property-named attribute wins over the tag-named one when both are present.
                var front = fatXmlElement.Attribute(nameof(this.FrontNeedleAction)) ?? fatXmlElement.Attribute(FatTagNames.FatNeedleAction.ToString());
                if (front != null)
                {
                    // On a failed parse, Enum.TryParse sets the field to its default value, and
                    // the loss is recorded under the attribute's actual name.
                    if (!Enum.TryParse(front.Value, out _frontNeedleAction))
                    {
                        Lanvemex.Components.Data.PatternData.FileReport.AddError(XTagFatTypes.FatNeedleAction.ToString(), front.Name.LocalName, Lanvemex.Components.Data.PatternData.FileReport.ErrorType.FatDataLoss);
                    }
                }

                var rear = fatXmlElement.Attribute(nameof(this.RearNeedleAction)) ?? fatXmlElement.Attribute(FatTagNames.FatNeedleAction_R.ToString());
                if (rear != null)
                {
                    if (!Enum.TryParse(rear.Value, out _rearNeedleAction))
                    {
                        Lanvemex.Components.Data.PatternData.FileReport.AddError(XTagFatTypes.FatNeedleAction.ToString(), rear.Name.LocalName, Lanvemex.Components.Data.PatternData.FileReport.ErrorType.FatDataLoss);
                    }
                }

                var description = fatXmlElement.Attribute(nameof(this.Description)) ?? fatXmlElement.Attribute(FatTagNames.FatDescription.ToString());
                // An absent description leaves the field at its earlier value.
                if (description != null)
                {
                    _description = description.Value;
                }
            }
            else
            {
                // FileType 0 is reported as a FatNoProblem entry and nothing else is read, yet the
                // load still counts as successful.
                Lanvemex.Components.Data.PatternData.FileReport.AddError(XTagFatTypes.FatNeedleAction.ToString(), nameof(FatTagNames.FileType), Lanvemex.Components.Data.PatternData.FileReport.ErrorType.FatNoProblem);
            }

            return (true);
        }

        /// <summary>
        /// The outer loop runs over the regexes and the inner one over every SearchDataTypes flag
        /// set in newType; only Name and Description are searched, and a null Description is
        /// searched as empty. Example: with Name|Description and one regex that matches only the
        /// description, the Description step returns true. An empty regex list returns false.
        /// </summary>
        internal override bool Matches(SearchDataTypes newType, List<System.Text.RegularExpressions.Regex> searchRegex)
        {
            bool found = false;
            foreach (var regularExpression in searchRegex)
            {
                foreach (SearchDataTypes type in Enum.GetValues(typeof(SearchDataTypes)))
                {
                    if (newType.HasFlag(type))
                    {
                        switch(type)
                        {
                            case SearchDataTypes.Name:
                                {
                                    found = regularExpression.IsMatch(this.Name);
                                    break;
                                }

                            case SearchDataTypes.Description:
                                {
                                    found = regularExpression.IsMatch(this.Description ?? string.Empty);
                                    break;
                                }
                        }

                        // A match returns at once, so a false result from one field never hides a
                        // match in another.
                        if (found)
                        {
                            return (true);
                        }
                    }
                }
            }

            return (false);
        }

        /// <summary>
        /// On first use, the cache is fetched and its table data is swapped for a fresh instance,
        /// then restored after the brush is taken; later calls use the cache's current data
        /// unchanged.
        /// </summary>
        /// <summary>
        /// Whether Set leaves the changed member to be written under its property name (RecreateXml).
        /// </summary>
        private bool WriteOnPropertyChanged { get; set; }

        /// <summary>
        /// A new needle action's description: none.
        /// </summary>
        private string GetDefaultDescription(IFatStorageSchema schema)
        {
            return string.Empty;
        }

        /// <summary>
        /// Writes the needle actions and the description under their property names into the element's XML,
        /// as Save writes them for the store's own files, when Set left them to it.
        /// </summary>
        private void RecreateXml()
        {
            if (this.WriteOnPropertyChanged)
            {
                this.XmlNode.SetAttributeValue(nameof(this.FrontNeedleAction), this.FrontNeedleAction.ToString());
                this.XmlNode.SetAttributeValue(nameof(this.RearNeedleAction), this.RearNeedleAction.ToString());
                this.XmlNode.SetAttributeValue(nameof(this.Description), !string.IsNullOrEmpty(this.Description) ? this.Description : null);
            }
        }

        /// <summary>
        /// Drops the thumbnail after the member changed, so the next read draws it again.
        /// </summary>
        private void InvalidateThumbnail(string memberName)
        {
            // Every member clears the same image, and listeners get a change notice for Thumbnail
            // itself, not for the member that changed.
            this.thumbnail = null;
            this.NotifyPropertyChanged(nameof(this.Thumbnail));
        }

        /// <summary>
        /// Draws the image that Thumbnail returns; the getter calls it on the dispatcher thread.
        /// </summary>
        private void InvalidateThumbnail()
        {
            ITableData tableData = null;
            if (this._vectorCache == null)
            {
                this._vectorCache = Lanvemex.DependencyInjectionFactory.GetInstance<IKnitVectorCache>();
                tableData = this._vectorCache.Tables;
                this._vectorCache.Tables = Lanvemex.DependencyInjectionFactory.GetInstance<ITableData>();
            }

            // The symbol comes from both needle actions together, so a change to either one alters
            // the picture, while the description plays no part in it.
            var symbolId = NeedleDataConverter.CreateSymbolId(_frontNeedleAction, _rearNeedleAction);
            var colorBrush = this._vectorCache.GetSymbolBrush(
                symbolId,
                ColorKeyDefinitions.SymbolViewDefaultVectorColor,
                ColorKeyDefinitions.SymbolViewBackgroundColor,
                ColorKeyDefinitions.SymbolViewBackgroundColor);

  
            // A rectangle the size of the thumbnail, filled with the symbol brush, which supplies
            // the whole picture.
            var allStitches = new System.Windows.Media.GeometryDrawing();
            allStitches.Brush = colorBrush;

            var stitchRect = new System.Windows.Media.RectangleGeometry();
            stitchRect.Rect = new Rect(0, 0, DefaultWidth, DefaultWidth);
            allStitches.Geometry = stitchRect;

            // tableData is non-null only on the first call, so the cache gets its original tables
            // back only then.
            if (tableData != null)
            {
                this._vectorCache.Tables = tableData;
            }

            this.thumbnail = new DrawingImage(allStitches);
        }
    }
}

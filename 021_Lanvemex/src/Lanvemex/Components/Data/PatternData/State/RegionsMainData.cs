namespace Lanvemex.Components.Data.PatternData.State
{
    #region

    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Threading.Tasks;
    using System.Windows.Media.Imaging;
    using System.Xml.Linq;

    using A;

    using Lanvemex.Components.Data;
    using Lanvemex.Components.Data.PatternData;
    using static Lanvemex.Components.Data.PatternData.FileReport;
    using Lanvemex.Components.Data.PatternData.Machine;
    using Lanvemex.Components.Data.PatternData.Pattern;
    using Lanvemex.Components.Data.PatternData.Tables;
    using Lanvemex.Components.Data.PatternData.Config;
    using Lanvemex.Components.Data.PatternData.State;
    using Lanvemex.Components.Data.PatternData.KnittingElement;
    using DesignRegionData = Lanvemex.Components.AR.Pattern.State.WMD;

    #endregion

    /// <summary>
    /// The regions main data.
    /// </summary>
    internal sealed class RegionsMainData : StateDataBase, IDesignStateData, IFilter<IRowData>
    {
        #region Fields

        /// <summary>
        /// The new region data
        /// </summary>
        private readonly NewRegionData newRegionData = new NewRegionData();

        /// <summary>
        /// The current region id
        /// </summary>
        private Guid currentRegionId = Guid.Empty;

        #endregion
        #region C'tors/D'tor

        /// <summary>
        /// Initializes a new instance of the <see cref="RegionsMainData"/> class.
        /// </summary>
        public RegionsMainData()
        {
        }

        #endregion

        #region Enums

        /// <summary>
        /// The node and attribute names.
        /// </summary>
        private enum NodeAttribute
        {
            Regions = 0,
            StorageVersion = 1,
            CurrentRegionID = 2,
            NewRegion = 3,
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets or sets the current region id.
        /// </summary>
        public Guid CurrentRegionId
        {
            get
            {
                return this.currentRegionId;
            }

            set
            {
                this.currentRegionId = value;
            }
        }

        /// <summary>
        /// Gets the floating shape items.
        /// </summary>
        /// <value>The floating shape items.</value>
        public IEnumerable<IFloatingFormItem> FloatingShapeItems
        {
            get
            {
                // Floating items from all regions are flattened into one sequence, in region
                // order.
                return this.lstRegionData.Cast<IDesignRegionData>().SelectMany(a => a.FloatingShapeItems);
            }
        }

        /// <summary>
        /// Gets the new region data.
        /// </summary>
        public INewRegionData NewRegionData
        {
            get
            {
                return this.newRegionData;
            }
        }

        /// <summary>
        /// Gets the parent MainData object.
        /// </summary>
        public IPatternData Presenter
        {
            get
            {
                // The parent set through UP is returned here cast as IPatternData.
                return (IPatternData)base.UP;
            }
        }

        /// <summary>
        /// Sets the parent pattern data.
        /// </summary>
        public new IPatternData UP
        {
            set
            {
                base.UP = value;
            }
        }

        /// <summary>
        /// Gets the regions.
        /// </summary>
        public IEnumerable<IDesignRegionData> Regions
        {
            get
            {
                return this.lstRegionData.Cast<IDesignRegionData>();
            }
        }

        /// <summary>
        /// Gets the state kind.
        /// </summary>
        /// <value>The state kind.</value>
        public override StateKind StateKind
        {
            get
            {
                return StateKind.Design;
            }
        }

        #endregion

        #region Public Methods and Operators

        /// <summary>
        /// Create new region
        /// </summary>
        /// <returns>
        /// The new region data
        /// </returns>
        public override RegionDataBase CreateRegion()
        {
            DesignRegionData result = new DesignRegionData(this);

            // The proposal starts at region count + 1 and counts up until the name is unused. For
            // example, with three regions named by proposals 1, 2 and 4, it tries 4 first, finds
            // it taken, and settles on 5.
            int num = this.Regions.Count() + 1;
            // The NewRegionNameProposal setting is used as a format string, with the number as
            // argument {0}.
            string newRegionName = string.Format(DataEntryApplicationSettings.Instance["NewRegionNameProposal"].ToString(), num);

            bool nameFound = true;
            while (nameFound)
            {
                if (this.Regions.Any(a => newRegionName == a.Name))
                {
                    num = num + 1;
                    newRegionName = string.Format(DataEntryApplicationSettings.Instance["NewRegionNameProposal"].ToString(), num);
                }
                else
                {
                    nameFound = false;
                }
            }

            result.Name = newRegionName;
            return result;
        }

        /// <summary>
        /// Removes the region.
        /// </summary>
        /// <param name="regionId">
        /// The region unique id.
        /// </param>
        /// <returns>
        /// True if the region was removed, else False.
        /// </returns>
        public override bool RemoveRegion(Guid regionId)
        {
            // A matching region that is not a DesignRegionData also ends up as null here and is
            // not removed.
            var region =
                this.lstRegionData.FirstOrDefault(a => a.Id == regionId) as DesignRegionData;
            if (region == null)
            {
                return false;
            }

            // OnRemovingRegion can refuse the removal, and in that case the region stays in place
            // and false is returned.
            if (this.OnRemovingRegion(regionId))
            {
                // The region is taken out of the state's region list.
                this.RemoveRegionAt(this.IndexOfRegion(region));
                return true;
            }

            return false;
        }

        /// <summary>
        /// Removing floating from Region
        /// </summary>
        public void RemovingFloating(int startIndex, int endIndex)
        {
            // The regions and their matching items are copied to arrays first, because
            // RemoveFormItem changes the collection being read.
            foreach (var region in this.lstRegionData.Cast<DesignRegionData>().ToArray())
            {
                // Only floating items anchored inside the range are removed, with both bounds
                // inclusive. With a range of 5 to 9, an item anchored at row 9 is removed, but one
                // anchored at row 4 is kept.
                var floatingShapes = region.FloatingShapeItems.Where(x => x.RowIndexOfAnchor >= startIndex && x.RowIndexOfAnchor <= endIndex).ToArray();
                foreach (var item in floatingShapes)
                {
                    region.RemoveFloatingShape(item);
                }
            }
        }

        /// <summary>
        /// Creates new region data.
        /// </summary>
        /// <param name="startRowId">
        /// The start row id.
        /// </param>
        /// <param name="endRowId">
        /// the end row id.
        /// </param>
        /// <returns>
        /// The new region data.
        /// </returns>
        public IDesignRegionData AddRegion(Key32 startRowId, Key32 endRowId)
        {
            var dd = (DesignRegionData)base.AddRegion(startRowId, endRowId);
            // The base call adds the region, and the key is then set to the lowest key not used by
            // any region in the list.
            dd.SetKey(this.GetNewRegionKey());
            return dd;
        }

        /// <summary>
        /// Adds the new region.
        /// </summary>
        /// <param name="newRegion">
        /// The region data.
        /// </param>
        /// <returns>
        /// The new region data.
        /// </returns>
        public IDesignRegionData AddRegion(IDesignRegionData newRegion)
        {
            base.AddRegion(newRegion);
            DesignRegionData dd = (DesignRegionData)newRegion;
            // Whatever key the passed region carried is replaced with a key chosen the same way as
            // for new regions.
            dd.SetKey(this.GetNewRegionKey());
            return dd;
        }

        /// <summary>
        /// Copies the region it by unique Id
        /// </summary>
        /// <param name="regionId">The region id.</param>
        /// <returns>The region data.</returns>
        public IDesignRegionData CopyRegion(Guid regionId)
        {
            // An unknown id returns null, and nothing is added.
            IRegionDataBase item = this.lstRegionData.FirstOrDefault(a => a.Id == regionId);
            if (item == null)
            {
                return null;
            }

            // The copy is added through the base class and then gets its own key, not the key of
            // the source region.
            var dd = (DesignRegionData)base.CopyRegion(item);
            dd.SetKey(this.GetNewRegionKey());
            return dd;
        }

        /// <summary>
        /// Gets the region by item.
        /// </summary>
        /// <param name="rowIndex">Index of the row.</param>
        /// <returns>Found region, else null</returns>
        public IDesignRegionData GetRegionByRowIndex(int rowIndex)
        {
            return (IDesignRegionData)base.GetRegionByRowIndex(rowIndex);
        }

        /// <inheritdoc/>
        public IDesignRegionData InsertRegion(int index, Key32 startRowId, Key32 endRowId)
        {
            return (IDesignRegionData)base.InsertRegion(index, startRowId, endRowId);
        }

        /// <summary>
        /// Finds a new region key.
        /// </summary>
        /// <returns>The new region key.</returns>
        /// <exception cref="System.InvalidProgramException"></exception>
        internal Key16 GetNewRegionKey()
        {
            // Keys start at 1, so 0 is never handed out, and the lowest unused key is returned.
            // For example, with region keys 1, 2 and 4 the loop returns 3. Each candidate checks
            // every region, so the cost grows with regions times keys tried.
            for (ushort key = 1; key < ushort.MaxValue; key++)
            {
                if (this.lstRegionData.Cast<IDesignRegionData>().All(a => a.Key.Key != key))
                {
                    return new Key16(key);
                }
            }

            // This is reached only when every key from 1 to 65534 is already taken by a region.
            throw new InvalidProgramException();
        }

        /// <summary>
        /// The on data state data changed.
        /// </summary>
        protected override void FP()
        {
            StateDataChangedMessage message = this.PendingChanges;
            // While row numbers are being renumbered, change messages leave all warnings
            // untouched.
            if (!DataEntryApplicationSettings.Instance.IsUpdatingRowNumbers)
            {
                // Inserting or deleting rows clears the yarn feed warning on every region that has
                // row metadata. The warnings are not recomputed in this branch.
                if (message.Kind == StateDataChangedMessage.ChangeKind.SizeChanged)
                {
                    // Regions without row metadata are skipped.
                    foreach (IDesignRegionData region in this.Regions.Cast<IDesignRegionData>())
                    {
                        if (region.RowByRowMetaData != null)
                        {
                            region.RowByRowMetaData.SetWarningDataYarnFeed(false);
                        }
                    }
                }
                else if (message.Kind == StateDataChangedMessage.ChangeKind.Changed
                     || message.Kind == StateDataChangedMessage.ChangeKind.Deleted)
                {
                    // only if there is a changed needle data of controls data, we have to update our warning view
                    // important or all warning visualizations are deleted!!
                    var cd = message.ChangedControlData.ToArray();
                    var nd = message.ChangedNeedleData.ToArray();

                    if (cd.Any() || nd.Any(a => a == NeedleDataKind.YarnFed || a == NeedleDataKind.IntermediateStitch))
                    {
                        foreach (IDesignRegionData region in this.Regions.Cast<IDesignRegionData>())
                        {
                            if (region.RowByRowMetaData != null)
                            {
                                // Regions whose yarn feed warning is already set are skipped and
                                // not recomputed here.
                                if (!region.RowByRowMetaData.IsYarnFeedWarningIsSet)
                                {
                                    int startIndex = this.FindIndexOfRow(this.GetRowByUid(region.AssociatedStartRowId));
                                    int endIndex = this.FindIndexOfRow(this.GetRowByUid(region.AssociatedEndRowId));

                                    // check if changed row is in the currently processed region
                                    if (message.ChangedRows.Any(a => a >= startIndex && a <= endIndex))
                                    {
                                        if (region.RowByRowMetaData != null)
                                        {
                                            // The warning is cleared first so that the update
                                            // below starts from a reset state for this region.
                                            region.RowByRowMetaData.SetWarningDataYarnFeed(false);
                                        }

                                        region.UpdateYarnFeedWarnings(SintralScope.SelectedRegion);
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        #endregion

        /// <summary>
        /// The save.
        /// </summary>
        /// <param name="schema">The schema.</param>
        /// <param name="targetNode">The target node.</param>
        /// <returns>The <see cref="XElement"/>.</returns>
        public override XElement Save(IStorageSchema schema, XElement targetNode)
        {
            int newerSchemaVersion = schema.GetVersion(StorageComponent.RegionsMainData);
            XElement modifiedElement = targetNode;

            // The storage version is always written. Region content is written only for schema
            // version 0, so for any other version the node holds just this attribute.
            targetNode.SetAttributeValue(NodeAttribute.StorageVersion.ToString(), newerSchemaVersion);
            if (newerSchemaVersion == 0)
            {
                // The current region id is stored as Guid text, which the load path reads back
                // with Guid.TryParse.
                targetNode.SetAttributeValue(NodeAttribute.CurrentRegionID.ToString(), this.currentRegionId.ToString());
                targetNode.Add(this.SaveRegions(schema, new XElement(NodeAttribute.Regions.ToString())));
                targetNode.Add(this.newRegionData.Save(schema, new XElement(NodeAttribute.NewRegion.ToString())));
            }

            return modifiedElement;
        }

        /// <summary>
        /// The load.
        /// </summary>
        /// <param name="node">The node.</param>
        /// <returns>The <see cref="bool"/>.</returns>
        public override bool Load(XElement node)
        {
            Guid regionIdValue = Guid.Empty;
            mFileVersion = FileSchema.UnknownVersion;

            int? version = node.GetIntAttribute(NodeAttribute.StorageVersion);
            if (version.IsValid())
            {
                int fileVersion = version.Value; 

                if (fileVersion == 0)
                {
                    // Only attributes that parse as a NodeAttribute name reach the switch. Any
                    // other attribute is skipped here without a warning.
                    foreach (var attr in node.Attributes().Where(a => a.Name.ToString() != NodeAttribute.StorageVersion.ToString()))
                    {
                        NodeAttribute nodeAttr;
                        // Attribute names must match the enum names exactly, since ignoreCase is
                        // false. Enum.TryParse also accepts numeric text such as "2".
                        if (Enum.TryParse(attr.Name.ToString(), false, out nodeAttr))
                        {
                            switch (nodeAttr)
                            {
                                case NodeAttribute.CurrentRegionID:
                                    // When parsing fails, regionIdValue becomes Guid.Empty, so
                                    // after the error is reported the current region id is set to
                                    // Guid.Empty.
                                    if (!Guid.TryParse(attr.Value, out regionIdValue))
                                    {
                                        FileReport.AddError(node.Name.ToString(), nodeAttr, ErrorType.CorruptedAttributeValueError);
                                    }

                                    this.CurrentRegionId = regionIdValue;
                                    break;
                                case NodeAttribute.StorageVersion:
                                    break;
                                default:
                                    FileReport.AddWarning(node.Name.ToString(), attr.Name.ToString(), WarningType.UnknownAttributeWarning);
                                    break;
                            }
                        }
                    }

                    foreach (XElement element in node.Elements())
                    {
                        // Child element names must also match the enum names exactly. An element
                        // name that fails to parse only adds a warning and is skipped.
                        if (!Enum.TryParse(element.Name.ToString(), out NodeAttribute nodeAttr))
                        {
                            FileReport.AddWarning(node.Name.ToString(), element.Name.ToString(), WarningType.UnknownNodeWarning);
                            continue;
                        }

                        switch (nodeAttr)
                        {
                            case NodeAttribute.Regions:
                                // A failing Regions element resets the file version and stops
                                // loading, so later elements are not read.
                                if (!this.LoadRegions(element))
                                {
                                    this.mFileVersion = FileSchema.UnknownVersion;
                                    return false;
                                }

                                continue;
                            case NodeAttribute.NewRegion:
                                // A failing NewRegion element resets the file version and stops
                                // loading, in the same way as Regions.
                                if (!this.newRegionData.Load(element))
                                {
                                    this.mFileVersion = FileSchema.UnknownVersion;
                                    return false;
                                }

                                continue;
                            default:
                                FileReport.AddError(node.Name.ToString(), element.Name.ToString(), ErrorType.CorruptedAttributeValueError);
                                break;
                        }
                    }

                    this.mFileVersion = fileVersion;
                    return true;
                }
                else
                {
                    // A readable storage version other than 0 is reported as a corrupted value,
                    // and nothing below the node is loaded.
                    FileReport.AddError(node.Name.ToString(), "version", ErrorType.CorruptedAttributeValueError);
                }
            }
            else
            {
                // When the storage version attribute is absent or invalid, nothing is loaded.
                this.mFileVersion = FileSchema.UnknownVersion;
                return false;
            }

            this.mFileVersion = FileSchema.UnknownVersion;
            return false;
        }

        /// <summary>
        /// Gets the name of the resource.
        /// </summary>
        /// <value>The name of the resource.</value>
        protected string ResourceName
        {
            get { return DataEntryApplicationSettings.Instance.ResourceAssignments + ".dll"; }
        }

        /// <summary>
        /// Updates the visual row numbers.
        /// </summary>
        /// <param name="fromRowIndex">From row index.</param>
        public override void UpdateVisualRowNumbers(int fromRowIndex)
        {
            // Rows from fromRowIndex up to RowDataCount - 1 are numbered in parallel. Each call
            // reads and writes only its own row index.
            var res = Parallel.For(fromRowIndex, this.NrOfRows, this.UpdateVisualRowNumber);
        }

        private void UpdateVisualRowNumber(int rowIndex)
        {
            IControlDataRowNumberVisualRw rowNumber = this.rows[rowIndex].GetOrDefault<IControlDataRowNumberVisual>(ControlDataKind.RowNumberVisual).GetWriteable();
            // The visual number is one-based, so row index 0 shows as 1 and index 41 shows as 42.
            rowNumber.Number = rowIndex + 1;
            this.rows[rowIndex].Set(ControlDataKind.RowNumberVisual, rowNumber);
        }

        /// <inheritdoc/>
        public override IPatternData FindPatternData()
        {
            return this.Presenter;
        }

        /// <inheritdoc/>
        public override IMachineData FindMachineData()
        {
            IPatternData patData = this.Presenter;
            // A missing parent gives null here instead of an exception.
            return patData == null ? null : patData.MachineData;
        }

        /// <inheritdoc/>
        public override IConfigurationData FindConfigurationData()
        {
            IPatternData patData = this.Presenter;
            return patData == null ? null : patData.Configuration;
        }

        /// <inheritdoc/>
        public override IKnittingElementsDataPresenter FindKnittingElementsDataPresenter()
        {
            return this.Presenter;
        }

        /// <inheritdoc/>
        public override ITableData FindTableData()
        {
            // The same table data is returned for every table kind in the overload below.
            return this.Presenter.Tables;
        }

        /// <inheritdoc/>
        public override ITableData FindTableData(TableKind kind)
        {
            return this.Presenter.Tables;
        }

        /// <summary>
        /// The directory of the sequences (the application setting SpaSequenceDirectory).
        /// </summary>
        public string GetSpaSequenceDirectory()
        {
            return DataEntryApplicationSettings.Instance["SpaSequenceDirectory"].ToString();
        }

        /// <summary>
        /// The version of the sequences (the application setting SpaSequenceVersion).
        /// </summary>
        public string GetSpaSequenceVersion()
        {
            return DataEntryApplicationSettings.Instance["SpaSequenceVersion"].ToString();
        }

        /// <summary>
        /// The region the Sintral scripts work on: the current (selected) region, null when none.
        /// </summary>
        public IDesignRegionData GetSintralRegion()
        {
            return this.Regions.FirstOrDefault(a => a.Id == this.currentRegionId);
        }

        /// <summary>
        /// Gives a new pattern's design state its first design region, over all its rows (the
        /// pattern document's CreatePattern, after which the new pattern dialog works on the first
        /// region; an imported pattern brings its own regions).
        /// </summary>
        public void Initialize()
        {
            if (this.NrOfRows > 0)
            {
                this.AddRegion(this.GetRowByIndex(0).RowId, this.GetRowByIndex(this.NrOfRows - 1).RowId);
            }
        }

        #region Thumbnail

        /// <summary>
        /// Creates a region thumbnail for the first region.
        /// </summary>
        /// <param name="thumbnailDimension">Size of the thumbnail.</param>
        /// <param name="forceWithSymbols">if set to <c>true</c> [force with symbols].</param>
        /// <returns>Generated region thumbnail</returns>
        public override BitmapSource CreateThumbnail(Dimension<int> thumbnailDimension, bool forceWithSymbols = false)
        {
            // Only the first region is drawn. When there are no regions, null is returned.
            foreach (IDesignRegionData region in this.Regions.Cast<IDesignRegionData>())
            {
                return this.CreateColorThumbnail(region, thumbnailDimension);
            }

            return null;
        }

        #endregion

    }
}

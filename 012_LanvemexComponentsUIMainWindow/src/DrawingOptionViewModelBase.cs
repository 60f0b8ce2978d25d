/*
 * Holds the tool-option settings for one drawing tool and keeps them in step with that tool: line
 * thickness, half-gauge handling for rows and columns, and left/center/right thickness adjustment.
 * Assigning DrawingTool drives the flow. It parses the stored XML in OptionSerialize into the tool
 * through Load, sets the thickness mode of the globally active drawing, calls the
 * UpdateDrawingTool hook and then subscribes to the tool's Changed event. Changes made on the tool
 * come back through OnDrawingToolPropertiesChanged, which re-raises property notifications and
 * passes the event on to the abstract DrawingToolPropertiesChanged. SaveOptions goes the other
 * way, writing the current settings through Save into OptionSerialize. Most members dereference
 * DrawingTool without a null check, so a tool must be assigned before they are used.
 */
namespace Lanvemex.Components.UI.MainWindow
{
    using System;
    using System.Collections.ObjectModel;
    using System.Globalization;
    using System.Linq;
    using System.Windows;
    using System.Windows.Media.Imaging;
    using System.Xml.Linq;
    using Lanvemex.Components.Business;
    using Lanvemex.Components.Business.Drawing;
    using Lanvemex.Components.Data;
    using Lanvemex.Components.Data.PatternData;
    using Lanvemex.Components.UI.Helpers;

    /// <summary>
    /// Abstract base: derived classes must supply OptionSerialize storage and
    /// DrawingToolPropertiesChanged, and they may override Load, Save, UpdateDrawingTool and the
    /// many virtual option properties.
    /// </summary>
    public abstract class DrawingOptionViewModelBase : ViewModelBase
    {
        /// <summary>
        /// to get and set tool option serialize string
        /// </summary>
        public abstract string OptionSerialize { get; set; }
        #region Public Methods

        /// <summary>
        /// Saves the options.
        /// </summary>
        public void SaveOptions()
        {
            // The schema is resolved from the container on each save, and LoadLatestSchema is
            // called before Save so that the version Save looks up for this node comes from the
            // latest schema.
            IStorageSchema schema = DependencyInjectionFactory.GetInstance<IStorageSchema>();
            schema.LoadLatestSchema();
            var xmlElement = this.Save(schema);
            // The XML is kept as text, and the next assignment of DrawingTool parses it back
            // through LoadOptions and Load.
            this.OptionSerialize = xmlElement.ToString();
        }
        #endregion

        #region Fields
        /// <summary>
        /// Used only by SetThicknessMode, which acts on the globally active drawing rather than on
        /// drawingTool.
        /// </summary>
        private readonly IGlobalStatus globalStatus;
        private readonly IInterProcessData interProcessData;

        /// <summary>
        /// Null until the first non-null assignment through DrawingTool, because that setter
        /// ignores null.
        /// </summary>
        private Lanvemex.Components.Business.Drawing.IDrawing drawingTool;
        /// <summary>
        /// The appearance group starts available, and all other availability flags start false.
        /// </summary>
        private bool isAppearanceGroupAvailable = true;
        private bool isDuplicatingGroupAvailable;
        private bool isInsertNeedleGroupAvailable;
        private bool isInsertRowGroupAvailable;
        private bool isLineSettingsAvailable;
        private bool isOutlyingSettingAvailable;
        private bool isTextGroupAvailable;
        private bool isUserDefinedDrawingAvailable;
        private bool isLineThicknessAvailable;
        private bool isDrawingRowOrColumnAvailable;
        private bool isTextDescriptionGroupAvailable;
        /// <summary>
        /// Index 0, 1 and 2 stand for HalfGaugeType Variable, Fill1_2 and None, and
        /// IsDrawingUserDefinedColumns also treats 3 as user defined.
        /// </summary>
        private int indexOfSelectedSettingOfDrawingColumn;
        private int indexOfSelectedSettingOfDrawingRow;
        private bool isDirectionAvailable;
        /// <summary>
        /// Cache for FillingDirections, filled on first read and never rebuilt.
        /// </summary>
        private ObservableCollection<ImageTextComboBoxItem> searchDirections;
        private bool isSearchCriteriaGroupAvailable;
        /// <summary>
        /// Starting value for SelectedFontFamily.
        /// </summary>
        System.Windows.Media.FontFamily selectedFontFamily = new System.Windows.Media.FontFamily("Arial");

        #endregion

        /// <summary>
        /// Initializes a new instance of the <see cref="DrawingOptionViewModelBase"/> class.
        /// </summary>
        protected DrawingOptionViewModelBase()
        {
            // Both services are resolved here, before any derived constructor runs, so derived
            // classes can rely on GlobalStatus and InterProcessData being set.
            this.globalStatus = DependencyInjectionFactory.GetInstance<IGlobalStatus>();
            this.interProcessData = DependencyInjectionFactory.GetInstance<IInterProcessData>();

            // SetLeftOrientation
            this.SetLeftOrientationCommand = new ActionRibbonCommand(this.OnSetLeftOrientationCommandExecute, null, true);
            LanvemexCommands.InitActionRibbonCommandFromLanvemexCommand(LanvemexCommands.SetLeftOrientation, this.SetLeftOrientationCommand);

            // SetCenterOrientation
            this.SetCenterOrientationCommand = new ActionRibbonCommand(this.OnSetCenterOrientationCommandExecute, null, true);
            LanvemexCommands.InitActionRibbonCommandFromLanvemexCommand(LanvemexCommands.SetCenterOrientation, this.SetCenterOrientationCommand);

            // SetRightOrientation
            this.SetRightOrientationCommand = new ActionRibbonCommand(this.OnSetRightOrientationCommandExecute, null, true);
            LanvemexCommands.InitActionRibbonCommandFromLanvemexCommand(LanvemexCommands.SetRightOrientation, this.SetRightOrientationCommand);
        }

        /// <summary>
        /// Member names are turned into XML attribute names with ToString in both Load and Save, so
        /// renaming a member changes the stored format and makes old text unreadable. The attribute
        /// v holds the format version.
        /// </summary>
        protected enum XAttributeNames
        {
            v,
            LineThickness,
            HalfGaugeRows,
            HalfGaugeColumns,
            IsAdjustmentCenter,
            IsAdjustmentLeft,
            IsAdjustmentRight,
        }

        #region Public Properties


        /// <summary>
        /// Entry point for the whole load and sync cycle described above. Most other members
        /// dereference this value without a null check.
        /// </summary>
        public Lanvemex.Components.Business.Drawing.IDrawing DrawingTool
        {
            get
            {
                return this.drawingTool;
            }

            set
            {
                // Null and the same instance are ignored, so reassigning the current tool does not
                // reload options or resubscribe.
                if (value != null && value != this.drawingTool)
                {
                    if (this.drawingTool != null)
                    {
                        // The old tool is unsubscribed so that its later changes no longer reach
                        // this view model.
                        this.drawingTool.Changed -= this.OnDrawingToolPropertiesChanged;
                    }

                    // The field is assigned before LoadOptions because Load writes through
                    // DrawingTool and LineThickness, which would otherwise still point at the old
                    // tool.
                    this.drawingTool = value;
                    
                    this.LoadOptions();
                    
                    // modify thickness mode from drawing,according to sizemode i.e predefinedsize created/converted from creation & conversion
                    this.SetThicknessMode();
                    
                    // Runs after options are loaded and the thickness mode is set, so overrides
                    // see the restored values.
                    this.UpdateDrawingTool();
                    //// event deregister at dispose
                    this.drawingTool.Changed -= this.OnDrawingToolPropertiesChanged;
                    // Removing the handler just before adding it keeps at most one subscription of
                    // this handler on the tool.
                    this.drawingTool.Changed += this.OnDrawingToolPropertiesChanged;
                    this.OnAutoPropertyChanged();
                }
            }
        }

        /// <summary>
        /// The list is built only once, so translated texts reflect the language in effect at the
        /// first read.
        /// </summary>
        public ObservableCollection<ImageTextComboBoxItem> FillingDirections
        {
            get
            {
                return this.searchDirections ?? (this.searchDirections = this.GenerateSearchDirections());
            }
        }

        public IGlobalStatus GlobalStatus
        {
            get
            {
                return this.globalStatus;
            }
        }

        /// <summary>
        /// Gets or sets the index of the selected setting of drawing column.
        /// </summary>
        /// <value>The index of the selected setting of drawing column.</value>
        public int IndexOfSelectedSettingOfDrawingColumn
        {
            get
            {
                return this.indexOfSelectedSettingOfDrawingColumn;
            }

            set
            {
                if (this.indexOfSelectedSettingOfDrawingColumn != value)
                {
                    this.indexOfSelectedSettingOfDrawingColumn = value;
                    // Values other than 0, 1 or 2 (for example 3) are stored as the index but
                    // leave HalfGaugeColumns on the tool unchanged.
                    switch (value)
                    {
                        case 0:
                            // Throws if no DrawingTool has been assigned yet.
                            this.DrawingTool.HalfGaugeColumns = HalfGaugeType.Variable;
                            break;

                        case 1:
                            this.DrawingTool.HalfGaugeColumns = HalfGaugeType.Fill1_2;
                            break;

                        case 2:
                            this.DrawingTool.HalfGaugeColumns = HalfGaugeType.None;
                            break;
                    }

                    // For raster tools, copies the current GapX into the tool's gap width after
                    // the half-gauge mode changes.
                    this.UpdateDrawingToolGapX();

                    this.OnAutoPropertyChanged();
                    // IsDrawingUserDefinedColumns is computed from this index, so it is notified
                    // separately.
                    this.OnPropertyChanged(() => this.IsDrawingUserDefinedColumns);
                }
            }
        }

        /// <summary>
        /// Gets or sets the index of the selected setting of drawing row.
        /// </summary>
        /// <value>The index of the selected setting of drawing row.</value>
        public int IndexOfSelectedSettingOfDrawingRow
        {
            get
            {
                return this.indexOfSelectedSettingOfDrawingRow;
            }

            set
            {
                if (this.indexOfSelectedSettingOfDrawingRow != value)
                {
                    this.indexOfSelectedSettingOfDrawingRow = value;
                    // Same mapping as for columns: 0 gives Variable, 1 gives Fill1_2, 2 gives
                    // None, and any other value changes only the stored index.
                    switch (value)
                    {
                        case 0:
                            this.DrawingTool.HalfGaugeRows = HalfGaugeType.Variable;
                            break;

                        case 1:
                            this.DrawingTool.HalfGaugeRows = HalfGaugeType.Fill1_2;
                            break;

                        case 2:
                            this.DrawingTool.HalfGaugeRows = HalfGaugeType.None;
                            break;
                    }

                    // For raster tools, copies GapY into the tool's gap height.
                    this.UpdateDrawingToolGapY();

                    this.OnAutoPropertyChanged();
                    this.OnPropertyChanged(() => this.IsDrawingUserDefinedRows);
                }
            }
        }

        public IInterProcessData InterProcessData
        {
            get
            {
                return this.interProcessData;
            }
        }

        /// <summary>
        /// The three adjustment flags all read the one ThicknessAdjustment value, so they behave as
        /// a radio group. Setting one to true clears the others on read, and setting false changes
        /// nothing on the tool and only raises a notification.
        /// </summary>
        public bool IsAdjustmentCenter
        {
            get
            {
                return this.DrawingTool.ThicknessAdjustment == Adjustment.Centered;
            }

            set
            {
                if (value)
                {
                    this.DrawingTool.ThicknessAdjustment = Adjustment.Centered;
                }

                this.OnAutoPropertyChanged();
            }
        }

        /// <summary>
        /// Gets a value indicating whether this instance is adjustment enabled.
        /// </summary>
        /// <value><c>true</c> if this instance is adjustment enabled; otherwise, <c>false</c>.</value>
        public bool IsAdjustmentEnabled
        {
            get
            {
                // Example: thickness 1 gives false, and thickness 2 gives true. With no tool,
                // LineThickness reports 1, so this is false.
                return this.LineThickness > 1;
            }
        }

        public bool IsAdjustmentLeft
        {
            get
            {
                return this.DrawingTool.ThicknessAdjustment == Adjustment.Left;
            }

            set
            {
                if (value)
                {
                    this.DrawingTool.ThicknessAdjustment = Adjustment.Left;
                }

                this.OnAutoPropertyChanged();
            }
        }

        public bool IsAdjustmentRight
        {
            get
            {
                return this.DrawingTool.ThicknessAdjustment == Adjustment.Right;
            }

            set
            {
                if (value)
                {
                    this.DrawingTool.ThicknessAdjustment = Adjustment.Right;
                }

                this.OnAutoPropertyChanged();
            }
        }

        public bool IsAppearanceGroupAvailable
        {
            get
            {
                return this.isAppearanceGroupAvailable;
            }

            set
            {
                if (this.isAppearanceGroupAvailable != value)
                {
                    this.isAppearanceGroupAvailable = value;
                    this.OnAutoPropertyChanged();
                }
            }
        }

        public bool IsDirectionAvailable
        {
            get
            {
                return this.isDirectionAvailable;
            }

            set
            {
                if (this.isDirectionAvailable != value)
                {
                    this.isDirectionAvailable = value;
                    this.OnAutoPropertyChanged();
                }
            }
        }
        public bool IsDrawingRowOrColumnAvailable
        {
            get
            {
                return this.isDrawingRowOrColumnAvailable;
            }

            set
            {
                if (this.isDrawingRowOrColumnAvailable != value)
                {
                    this.isDrawingRowOrColumnAvailable = value;
                    this.OnAutoPropertyChanged();
                }
            }
        }

        public bool IsDrawingUserDefinedColumns
        {
            get
            {
                // Reads the property, not the field, but both give the same value. Example: index
                // 1 (Fill1_2) gives false, and index 0 or 3 gives true.
                return this.IndexOfSelectedSettingOfDrawingColumn == 0 || this.IndexOfSelectedSettingOfDrawingColumn == 3;
            }
        }

        public bool IsDrawingUserDefinedRows
        {
            get
            {
                return this.indexOfSelectedSettingOfDrawingRow == 0 || this.indexOfSelectedSettingOfDrawingRow == 3;
            }
        }

        public bool IsDuplicatingGroupAvailable
        {
            get
            {
                return this.isDuplicatingGroupAvailable;
            }

            set
            {
                if (this.isDuplicatingGroupAvailable != value)
                {
                    this.isDuplicatingGroupAvailable = value;
                    this.OnAutoPropertyChanged();
                }
            }
        }

        public bool IsInsertNeedleGroupAvailable
        {
            get
            {
                return this.isInsertNeedleGroupAvailable;
            }

            set
            {
                if (this.isInsertNeedleGroupAvailable != value)
                {
                    this.isInsertNeedleGroupAvailable = value;
                    this.OnAutoPropertyChanged();
                }
            }
        }

        public bool IsInsertRowGroupAvailable
        {
            get
            {
                return this.isInsertRowGroupAvailable;
            }

            set
            {
                if (this.isInsertRowGroupAvailable != value)
                {
                    this.isInsertRowGroupAvailable = value;
                    this.OnAutoPropertyChanged();
                }
            }
        }

        public bool IsLineSettingsAvailable
        {
            get
            {
                return this.isLineSettingsAvailable;
            }

            set
            {
                if (this.isLineSettingsAvailable != value)
                {
                    this.isLineSettingsAvailable = value;
                    this.OnAutoPropertyChanged();
                }
            }
        }

        /// <summary>
        /// Gets a value indicating whether this instance is line thickness available.
        /// </summary>
        /// <value>
        /// 	<c>true</c> if this instance is line thickness available; otherwise, <c>false</c>.
        /// </value>
        public bool IsLineThicknessAvailable
        {
            get
            {
                return this.isLineThicknessAvailable;
            }

            set
            {
                if (this.isLineThicknessAvailable != value)
                {
                    this.isLineThicknessAvailable = value;
                    this.OnAutoPropertyChanged();
                }
            }
        }

        public bool IsOutlyingSettingAvailable
        {
            get
            {
                return this.isOutlyingSettingAvailable;
            }

            set
            {
                if (this.isOutlyingSettingAvailable != value)
                {
                    this.isOutlyingSettingAvailable = value;
                    this.OnAutoPropertyChanged();
                }
            }
        }

        public bool IsSearchCriteriaGroupAvailable
        {
            get
            {
                return this.isSearchCriteriaGroupAvailable;
            }

            set
            {
                if (this.isSearchCriteriaGroupAvailable != value)
                {
                    this.isSearchCriteriaGroupAvailable = value;
                    this.OnAutoPropertyChanged();
                }
            }
        }

        public bool IsTextDescriptionGroupAvailable
        {
            get
            {
                return this.isTextDescriptionGroupAvailable;
            }

            set
            {
                if (this.isTextDescriptionGroupAvailable != value)
                {
                    this.isTextDescriptionGroupAvailable = value;
                    this.OnAutoPropertyChanged();
                }
            }
        }

        public bool IsTextGroupAvailable
        {
            get
            {
                return this.isTextGroupAvailable;
            }

            set
            {
                if (this.isTextGroupAvailable != value)
                {
                    this.isTextGroupAvailable = value;
                    this.OnAutoPropertyChanged();
                }
            }
        }

        public bool IsUserDefinedDrawingAvailable
        {
            get
            {
                return this.isUserDefinedDrawingAvailable;
            }

            set
            {
                if (this.isUserDefinedDrawingAvailable != value)
                {
                    this.isUserDefinedDrawingAvailable = value;
                    this.OnAutoPropertyChanged();
                }
            }
        }

        /// <summary>
        /// to set thickness of drawing element
        /// </summary>
        public int LineThickness
        {
            get
            {
                // Falls back to 1 when no tool is assigned, but the setter below has no such guard
                // and needs a tool.
                return this.DrawingTool != null ? this.DrawingTool.Thickness : 1;
            }

            set
            {
                if (this.DrawingTool.Thickness != value)
                {
                    this.DrawingTool.Thickness = value;
                    // IsAdjustmentEnabled depends on the thickness, so it is notified along with
                    // this property.
                    this.OnPropertyChanged(() => this.IsAdjustmentEnabled);
                    this.OnAutoPropertyChanged();
                }
            }
        }

        /// <summary>
        /// to set action on direction
        /// </summary>
        public ActionCommand<string> SetDirectionCommand
        {
            get
            {
                // A new command object is created on every read, wrapping OnSetDirectionCommand.
                return new ActionCommand<string>(this.OnSetDirectionCommand, null, true);
            }
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Detaches from the current tool's Changed event before the base cleanup, so the tool does
        /// not keep calling into this view model.
        /// </summary>
        public override void Cleanup()
        {
            if (this.DrawingTool != null)
            {
                this.DrawingTool.Changed -= this.OnDrawingToolPropertiesChanged;
            }

            base.Cleanup();
        }

        #endregion

        #region Internal Methods

        /// <summary>
        /// Called at the end of every Changed event from the tool, after the base class has raised
        /// its own notifications, including for DrawingProperty values the base does not handle.
        /// </summary>
        internal abstract void DrawingToolPropertiesChanged(DrawingProperty drawingProperty);

        #endregion

        #region Protected Methods

        /// <summary>
        /// Records the error under a fixed class name and always returns false, so Load can write
        /// return this.AddError(...) in one step.
        /// </summary>
        protected bool AddError(string attrName, FileReport.ErrorType errorType)
        {
            FileReport.AddError("DrawingOptionsViewModelBase", attrName, errorType, true);
            return false;
        }

        /// <summary>
        /// Checks the node name, then the version, then reads each attribute in a fixed order and
        /// applies it at once. It stops at the first missing or unparsable attribute, so values
        /// read before that point stay applied. A version other than 1 is logged as UnknownVersion
        /// and returns true without applying anything. For example, v="2" leaves the tool
        /// untouched.
        /// </summary>
        protected virtual bool Load(XElement node)
        {
            string identifier = StorageDataDrawingOptionIdentifier.DrawingOptionsViewModelBase.ToString();
            if (node.Name != identifier)
            {
                FileReport.AddError(identifier, node.Name.ToString(), FileReport.ErrorType.WrongNodeName, true);
                return false;
            }

            XAttribute versionAttribute = node.Attribute(XAttributeNames.v.ToString());
            if (versionAttribute == null)
            {
                return this.AddError("VersionAttribute", FileReport.ErrorType.MissingAttribute);
            }

            int version;
            if (!int.TryParse(versionAttribute.Value, out version))
            {
                return this.AddError("VersionAttribute", FileReport.ErrorType.WrongValue);
            }

            // Only version 1 is understood, and an unknown version is reported with the last flag
            // false, not true as in the other errors.
            if (version != 1)
            {
                FileReport.AddError(identifier, "VersionAttribute", FileReport.ErrorType.UnknownVersion, false);
                return true;
            }

            string attributeName = XAttributeNames.LineThickness.ToString();
            XAttribute attribute = node.Attribute(attributeName);
            if (attribute == null)
            {
                return this.AddError(attributeName, FileReport.ErrorType.MissingAttribute);
            }

            int lineThickness;
            if (!int.TryParse(attribute.Value, out lineThickness))
            {
                return this.AddError(attributeName, FileReport.ErrorType.WrongValue);
            }

            // Goes through the property setter, so the tool is updated and IsAdjustmentEnabled is
            // notified.
            this.LineThickness = lineThickness;

            attributeName = XAttributeNames.HalfGaugeRows.ToString();
            attribute = node.Attribute(attributeName);
            if (attribute == null)
            {
                return this.AddError(attributeName, FileReport.ErrorType.MissingAttribute);
            }

            HalfGaugeType halfGaugeRows;
            // Enum.TryParse accepts the member names that Save writes.
            if (!Enum.TryParse(attribute.Value, out halfGaugeRows))
            {
                return this.AddError(attributeName, FileReport.ErrorType.WrongValue);
            }

            // Written straight to the tool rather than through IndexOfSelectedSettingOfDrawingRow,
            // so the index field is only brought in line if the tool raises DrawingHalfGaugeRows,
            // which OnDrawingToolPropertiesChanged handles.
            this.DrawingTool.HalfGaugeRows = halfGaugeRows;

            attributeName = XAttributeNames.HalfGaugeColumns.ToString();
            attribute = node.Attribute(attributeName);
            if (attribute == null)
            {
                return this.AddError(attributeName, FileReport.ErrorType.MissingAttribute);
            }

            HalfGaugeType halfGaugeColumns;
            if (!Enum.TryParse(attribute.Value, out halfGaugeColumns))
            {
                return this.AddError(attributeName, FileReport.ErrorType.WrongValue);
            }

            this.DrawingTool.HalfGaugeColumns = halfGaugeColumns;

            attributeName = XAttributeNames.IsAdjustmentCenter.ToString();
            attribute = node.Attribute(attributeName);
            if (attribute == null)
            {
                return this.AddError(attributeName, FileReport.ErrorType.MissingAttribute);
            }

            bool isAdjustmentCenter;
            if (!bool.TryParse(attribute.Value, out isAdjustmentCenter))
            {
                return this.AddError(attributeName, FileReport.ErrorType.WrongValue);
            }

            // The setter ignores false, so the three stored flags resolve to whichever true flag
            // is applied last. Example: Center=False, Left=True, Right=False gives Left, and
            // Center=True with Right=True gives Right.
            this.IsAdjustmentCenter = isAdjustmentCenter;

            attributeName = XAttributeNames.IsAdjustmentLeft.ToString();
            attribute = node.Attribute(attributeName);
            if (attribute == null)
            {
                return this.AddError(attributeName, FileReport.ErrorType.MissingAttribute);
            }

            bool isAdjustmentLeft;
            if (!bool.TryParse(attribute.Value, out isAdjustmentLeft))
            {
                return this.AddError(attributeName, FileReport.ErrorType.WrongValue);
            }

            this.IsAdjustmentLeft = isAdjustmentLeft;

            attributeName = XAttributeNames.IsAdjustmentRight.ToString();
            attribute = node.Attribute(attributeName);
            if (attribute == null)
            {
                return this.AddError(attributeName, FileReport.ErrorType.MissingAttribute);
            }

            bool isAdjustmentRight;
            if (!bool.TryParse(attribute.Value, out isAdjustmentRight))
            {
                return this.AddError(attributeName, FileReport.ErrorType.WrongValue);
            }

            this.IsAdjustmentRight = isAdjustmentRight;

            return true;
        }

        /// <summary>
        /// Attribute v is always written with the schema's version for this node, but the settings
        /// attributes are written only for version 1, so any other version yields an element
        /// holding only v.
        /// </summary>
        protected virtual XElement Save(IStorageSchema schema)
        {
            int version = schema[StorageDataDrawingOptionIdentifier.DrawingOptionsViewModelBase];
            var element = new XElement(StorageDataDrawingOptionIdentifier.DrawingOptionsViewModelBase.ToString());
            // Invariant culture keeps the digits free of culture-specific formatting.
            element.SetAttributeValue(XAttributeNames.v.ToString(), version.ToString(CultureInfo.InvariantCulture));

            if (version == 1)
            {
                element.SetAttributeValue(XAttributeNames.LineThickness.ToString(), this.LineThickness.ToString(CultureInfo.InvariantCulture));
                // SetAttributeValue stores the enum as its name text, which Load reads back with
                // Enum.TryParse. Attribute order differs from Load but does not matter, because
                // attributes are looked up by name.
                element.SetAttributeValue(XAttributeNames.HalfGaugeColumns.ToString(), this.DrawingTool.HalfGaugeColumns);
                element.SetAttributeValue(XAttributeNames.HalfGaugeRows.ToString(), this.DrawingTool.HalfGaugeRows);
                // bool.ToString writes "True" or "False", which bool.TryParse in Load accepts.
                element.SetAttributeValue(XAttributeNames.IsAdjustmentCenter.ToString(), this.IsAdjustmentCenter.ToString());
                element.SetAttributeValue(XAttributeNames.IsAdjustmentLeft.ToString(), this.IsAdjustmentLeft.ToString());
                element.SetAttributeValue(XAttributeNames.IsAdjustmentRight.ToString(), this.IsAdjustmentRight.ToString());
            }

            return element;
        }

        /// <summary>
        /// Empty hook, called from the DrawingTool setter after options are loaded and the
        /// thickness mode is set.
        /// </summary>
        protected virtual void UpdateDrawingTool()
        {
        }

        #endregion

        #region Public Commands

        /// <summary>
        /// This and the following virtual auto-properties only store a value in the base class and
        /// raise no change notification.
        /// </summary>
        public virtual int Dots
        {
            get; set;
        }

        public virtual bool DoublingWidth
        {
            get; set;
        }

        /// <summary>
        /// Read by UpdateDrawingToolGapX whenever the column half-gauge setting changes.
        /// </summary>
        public virtual int GapX
        {
            get; set;
        }

        public virtual int GapY
        {
            // Read by UpdateDrawingToolGapY whenever the row half-gauge setting changes.
            get; set;
        }

        public virtual int HorizontalOffset
        {
            get; set;
        }

        public virtual string InputText
        {
            get; set;
        }

        public virtual ushort InsertCount
        {
            get; set;
        }

        public virtual bool IsAbove
        {
            get; set;
        }

        public virtual BitmapSource IsAboveIcon
        {
            get; set;
        }

        public virtual bool IsAlignmentCenter
        {
            get; set;
        }

        public virtual bool IsAlignmentLeft
        {
            get; set;
        }

        public virtual bool IsAlignmentRight
        {
            get; set;
        }

        public virtual bool IsAspectRatioKeeped
        {
            get; set;
        }

        public virtual bool IsBelow
        {
            get; set;
        }

        public virtual BitmapSource IsBelowIcon
        {
            get; set;
        }

        public virtual bool IsBold
        {
            get; set;
        }

        public virtual bool IsCopyControlColumnsData
        {
            get; set;
        }

        public virtual bool IsCopyNeedleData
        {
            get; set;
        }

        public virtual bool IsDashedLine
        {
            get; set;
        }

        public virtual bool IsDiagonalGrow
        {
            get; set;
        }

        public virtual bool IsEnabledSelectionForBeginning
        {
            get; set;
        }

        public virtual bool IsItalic
        {
            get; set;
        }

        /// <summary>
        /// Toggled by OnSetDirectionCommand for the "Left" parameter, like IsRight, IsAbove and
        /// IsBelow for their own words.
        /// </summary>
        public virtual bool IsLeft
        {
            get; set;
        }

        public virtual BitmapSource IsLeftIcon
        {
            get; set;
        }

        public virtual bool IsManualGrasperMoving
        {
            get; set;
        }

        public virtual bool IsOutsideShapeLeft
        {
            get; set;
        }

        public virtual bool IsOutsideShapeRight
        {
            get; set;
        }

        public virtual bool IsRight
        {
            get; set;
        }

        public virtual BitmapSource IsRightIcon
        {
            get; set;
        }

        public virtual bool IsSearchBackgroundColor
        {
            get; set;
        }

        public virtual bool IsSearchNeedleActionKe
        {
            get; set;
        }

        public virtual bool IsSearchSelection
        {
            get; set;
        }

        public virtual bool IsRegardRegionBorder
        {
            get; set;
        }

        public virtual int NumberOfCopies
        {
            get; set;
        }

        /// <summary>
        /// Meant to hold one of the entries built for FillingDirections.
        /// </summary>
        public virtual Helpers.ImageTextComboBoxItem SelectedFillingDirection
        {
            get; set;
        }

        /// <summary>
        /// Backed by a field that starts as Arial, and like the auto-properties it raises no
        /// notification.
        /// </summary>
        public virtual System.Windows.Media.FontFamily SelectedFontFamily
        {
            get
            {
                return this.selectedFontFamily;
            }

            set
            {
                this.selectedFontFamily = value;
            }
        }

        public virtual System.Windows.FontStyle SelectedFontStyle
        {
            get; set;
        }

        public virtual System.Windows.FontWeight SelectedFontWeight
        {
            get; set;
        }

        public virtual ActionCommand SetBoldCommand
        {
            get; set;
        }

        public virtual ActionCommand SetItalicCommand
        {
            get; set;
        }

        public virtual int Spaces
        {
            get; set;
        }

        public virtual int StartpointX
        {
            get; set;
        }

        public virtual int StartpointY
        {
            get; set;
        }

        public virtual string TextDescription
        {
            get; set;
        }

        public virtual int VerticalOffset
        {
            get; set;
        }

        /// <summary>
        /// The base constructor assigns only the three orientation commands, and the text-alignment
        /// and selection-for-beginning commands stay null unless set from outside.
        /// </summary>
        public ActionRibbonCommand SetCenterOrientationCommand { get; set; }

        public ActionRibbonCommand SetCenterTextAlignmentToolOptionCommand { get; set; }

        public ActionRibbonCommand SetLeftOrientationCommand { get; set; }

        public ActionRibbonCommand SetLeftTextAlignmentToolOptionCommand { get; set; }

        public ActionRibbonCommand SetRightOrientationCommand { get; set; }

        public ActionRibbonCommand SetRightTextAlignmentToolOptionCommand { get; set; }

        public ActionRibbonCommand SetSelectionForBeginningCommand { get; set; }

        #endregion

        #region Private Methods

        /// <summary>
        /// Builds seven entries in this order: left and right, left, right, top and bottom, top,
        /// bottom, all. Each entry carries its SearchDirectionType as the value, uses the same icon
        /// name for small and large images, and has an empty tooltip.
        /// </summary>
        private ObservableCollection<ImageTextComboBoxItem> GenerateSearchDirections()
        {
            ObservableCollection<ImageTextComboBoxItem> returnValue = new ObservableCollection<ImageTextComboBoxItem>();
            string description;
            string iconName;
            string largeIconName;
            string tooltipText = string.Empty;
            object value;

            // The description text comes from the Translation lookup by key and is taken as its
            // ToString result.
            description = this.Translation["SearchToLeftAndRight_Tooloption"].ToString();
            iconName = "FillRightAndLeftToolOption16";
            largeIconName = "FillRightAndLeftToolOption16";
            value = SearchDirectionType.LeftAndRight;
            returnValue.Add(new ImageTextComboBoxItem { DropDownContent = new ImageTextComboBoxContent(description, iconName, largeIconName, tooltipText, value, null, 16, 0) });

            description = this.Translation["SearchToLeft_Tooloption"].ToString();
            iconName = "FillLeftToolOption16";
            largeIconName = "FillLeftToolOption16";
            value = SearchDirectionType.Left;
            returnValue.Add(new ImageTextComboBoxItem { DropDownContent = new ImageTextComboBoxContent(description, iconName, largeIconName, tooltipText, value, null, 16, 0) });

            description = this.Translation["SearchToRight_Tooloption"].ToString();
            iconName = "FillRightToolOption16";
            largeIconName = "FillRightToolOption16";
            value = SearchDirectionType.Right;
            returnValue.Add(new ImageTextComboBoxItem { DropDownContent = new ImageTextComboBoxContent(description, iconName, largeIconName, tooltipText, value, null, 16, 0) });

            description = this.Translation["SearchToTopAndBottom_Tooloption"].ToString();
            iconName = "FillAboveAndBelowToolOption16";
            largeIconName = "FillAboveAndBelowToolOption16";
            value = SearchDirectionType.UpAndDown;
            returnValue.Add(new ImageTextComboBoxItem { DropDownContent = new ImageTextComboBoxContent(description, iconName, largeIconName, tooltipText, value, null, 16, 0) });

            description = this.Translation["SearchToTop_Tooloption"].ToString();
            iconName = "FillAboveToolOption16";
            largeIconName = "FillAboveToolOption16";
            value = SearchDirectionType.Up;
            returnValue.Add(new ImageTextComboBoxItem { DropDownContent = new ImageTextComboBoxContent(description, iconName, largeIconName, tooltipText, value, null, 16, 0) });

            description = this.Translation["SearchToBottom_Tooloption"].ToString();
            iconName = "FillBelowToolOption16";
            largeIconName = "FillBelowToolOption16";
            value = SearchDirectionType.Down;
            returnValue.Add(new ImageTextComboBoxItem { DropDownContent = new ImageTextComboBoxContent(description, iconName, largeIconName, tooltipText, value, null, 16, 0) });

            description = this.Translation["SearchToAllDirection_Tooloption"].ToString();
            iconName = "FillAllToolOption16";
            largeIconName = "FillAllToolOption16";
            value = SearchDirectionType.All;
            returnValue.Add(new ImageTextComboBoxItem { DropDownContent = new ImageTextComboBoxContent(description, iconName, largeIconName, tooltipText, value, null, 16, 0) });

            return returnValue;
        }

        /// <summary>
        /// Null or empty text loads nothing, so the tool keeps its own values. Text that is not
        /// well-formed XML makes XElement.Parse throw, and this method does not catch it. Load's
        /// true or false result is not checked.
        /// </summary>
        private void LoadOptions()
        {
            if (!string.IsNullOrEmpty(this.OptionSerialize))
            {
                var element = System.Xml.Linq.XElement.Parse(this.OptionSerialize);
                this.Load(element);
            }
        }

        /// <summary>
        /// Handles the tool's Changed event. It turns each tool-side change into notifications for
        /// the bound properties and then always forwards the event to the derived class.
        /// </summary>
        private void OnDrawingToolPropertiesChanged(object sender, DrawingProperty drawingProperty)
        {
            switch (drawingProperty)
            {
                case DrawingProperty.DrawingThickness:
                    this.OnPropertyChanged(() => this.LineThickness);
                    break;

                case DrawingProperty.HalfGaugeType:
                    // For HalfGaugeType, the four dependent properties are only re-notified, and
                    // the stored indices are not recomputed from the tool.
                    this.OnPropertyChanged(() => this.IndexOfSelectedSettingOfDrawingColumn);
                    this.OnPropertyChanged(() => this.IsDrawingUserDefinedColumns);
                    this.OnPropertyChanged(() => this.IndexOfSelectedSettingOfDrawingRow);
                    this.OnPropertyChanged(() => this.IsDrawingUserDefinedRows);
                    break;

                case DrawingProperty.DrawingHalfGaugeColumns:
                    // The raster gap width is refreshed before the index is synchronised, as in
                    // the index setter.
                    this.UpdateDrawingToolGapX();
                    switch (this.drawingTool.HalfGaugeColumns)
                    {
                        case HalfGaugeType.Variable:
                            // The field is set directly rather than through the property, so the
                            // tool is not written back and no further Changed event comes from
                            // this step. HalfGaugeColumns values other than these three leave the
                            // index as it was.
                            this.indexOfSelectedSettingOfDrawingColumn = 0;
                            break;

                        case HalfGaugeType.Fill1_2:
                            this.indexOfSelectedSettingOfDrawingColumn = 1;
                            break;

                        case HalfGaugeType.None:
                            this.indexOfSelectedSettingOfDrawingColumn = 2;
                            break;
                    }

                    this.OnPropertyChanged(() => this.IndexOfSelectedSettingOfDrawingColumn);
                    this.OnPropertyChanged(() => this.IsDrawingUserDefinedColumns);

                    break;

                case DrawingProperty.DrawingHalfGaugeRows:
                    // Mirrors the column case for rows: the gap height is refreshed, then the row
                    // index field is set from the tool without going through its setter.
                    this.UpdateDrawingToolGapY();
                    switch (this.drawingTool.HalfGaugeRows)
                    {
                        case HalfGaugeType.Variable:
                            this.indexOfSelectedSettingOfDrawingRow = 0;
                            break;

                        case HalfGaugeType.Fill1_2:
                            this.indexOfSelectedSettingOfDrawingRow = 1;
                            break;

                        case HalfGaugeType.None:
                            this.indexOfSelectedSettingOfDrawingRow = 2;
                            break;
                    }

                    this.OnPropertyChanged(() => this.IndexOfSelectedSettingOfDrawingRow);
                    this.OnPropertyChanged(() => this.IsDrawingUserDefinedRows);

                    break;

                case DrawingProperty.DrawingThicknessAdjustment:
                    this.OnPropertyChanged(() => this.IsAdjustmentLeft);
                    this.OnPropertyChanged(() => this.IsAdjustmentCenter);
                    this.OnPropertyChanged(() => this.IsAdjustmentRight);
                    // IsAdjustmentEnabled is notified here too, even though it depends only on
                    // LineThickness.
                    this.OnPropertyChanged(() => this.IsAdjustmentEnabled);

                    break;

                case DrawingProperty.ThicknessDotDash:
                    // No base notification is raised for dash settings, but the event is still
                    // forwarded below.
                    break;
            }

            this.DrawingToolPropertiesChanged(drawingProperty);
        }
        private void OnSetCenterOrientationCommandExecute()
        {
            // The command only ever sets true, and the other two flags then read false because
            // they share the one ThicknessAdjustment value.
            this.IsAdjustmentCenter = true;
        }

        private void OnSetLeftOrientationCommandExecute()
        {
            this.IsAdjustmentLeft = true;
        }

        private void OnSetRightOrientationCommandExecute()
        {
            this.IsAdjustmentRight = true;
        }

        /// <summary>
        /// Acts on globalStatus.CurrentActiveIDrawing, which may differ from DrawingTool. If either
        /// side of the element size is over 1, it picks PredefinedSizes; example: 3 by 1 gives
        /// PredefinedSizes. Otherwise polygons and lines get FromLeftUpToRightDown, and other
        /// drawings get FromLeftTopToRightBottom.
        /// </summary>
        private void SetThicknessMode()
        {
            if (this.globalStatus.CurrentActiveIDrawing.SizeOfDrawingElement.Height > 1 || this.globalStatus.CurrentActiveIDrawing.SizeOfDrawingElement.Width > 1)
            {
                this.globalStatus.CurrentActiveIDrawing.ThicknessMode = ThicknessMode.PredefinedSizes;
            }
            else
            {
                if (this.globalStatus.CurrentActiveIDrawing is IDrawingPolygon || this.globalStatus.CurrentActiveIDrawing is IDrawingLine)
                {
                    this.globalStatus.CurrentActiveIDrawing.ThicknessMode = ThicknessMode.FromLeftUpToRightDown;
                }
                else
                {
                    this.globalStatus.CurrentActiveIDrawing.ThicknessMode = ThicknessMode.FromLeftTopToRightBottom;
                }
            }
        }

        private void UpdateDrawingToolGapX()
        {
            // Only raster tools have a gap, and for any other tool this does nothing.
            var drawingTool = this.DrawingTool as IDrawingRasterer;
            if (drawingTool != null)
            {
                // The gap is read into a local, its Width replaced with GapX and the whole value
                // assigned back through the KeGap setter, keeping the existing Height. Example:
                // gap 4 by 2 with GapX 6 becomes 6 by 2.
                var tmp = drawingTool.KeGap;
                tmp.Width = this.GapX;
                drawingTool.KeGap = tmp;
            }
        }

        private void UpdateDrawingToolGapY()
        {
            var drawingTool = this.DrawingTool as IDrawingRasterer;
            if (drawingTool != null)
            {
                // Same read, change and write-back as the X case, replacing only Height with GapY.
                var tmp = drawingTool.KeGap;
                tmp.Height = this.GapY;
                drawingTool.KeGap = tmp;
            }
        }

        /// <summary>
        /// Flips the flag named by the command parameter. The match is exact and case-sensitive,
        /// and any other string does nothing.
        /// </summary>
        private void OnSetDirectionCommand(string direction)
        {
            switch (direction)
            {
                case "Left":
                    this.IsLeft = !this.IsLeft;
                    return;
                case "Right":
                    this.IsRight = !this.IsRight;
                    return;
                case "Above":
                    this.IsAbove = !this.IsAbove;
                    return;
                case "Below":
                    this.IsBelow = !this.IsBelow;
                    return;
            }
        }

        #endregion
    }
}

/*
 * Shared base for raster-based drawing option view models, holding the X and Y gap and keeping the
 * tool's edging mode in line with a global setting. Gaps are stored in the base class and are also
 * written into the tool's KeGap, but only along an axis the user is drawing by user-defined
 * columns or rows. Change events from the tool flow back into GapX and GapY. The constructor
 * subscribes to a GlobalStatus event, so Cleanup must be called to remove that subscription. In
 * XML the raster element nests the next base element as its first child.
 */
namespace Lanvemex.Components.UI.MainWindow
{
    using Lanvemex.Components.Business.Drawing;
    using Lanvemex.Components.Data;
    using Lanvemex.Components.Data.PatternData;
    using System;
    using System.Globalization;
    using System.Linq.Expressions;
    using System.Xml.Linq;

    public abstract class DrawingRasterOptionsViewModel : DrawingOptionViewModelBase
    {
        /// <summary>
        /// Subscribes to edging type changes, so that UpdateDrawingTool runs whenever the global
        /// edging type changes, and starts both gaps at zero through the base properties.
        /// </summary>
        protected DrawingRasterOptionsViewModel()
        {
            GlobalStatus.CurrentEdgingTypeChanged += OnSelectedEdgingTypeChanged;
            base.GapX = 0;
            base.GapY = 0;
        }
        private enum XAttributeNames
        {
            v,
            GapX,
            GapY,
        }
        
        /// <summary>
        /// Writes the tool's KeGap only when drawing user-defined columns and the width actually
        /// differs. KeGap is read, changed and assigned back whole, so the tool's setter sees the
        /// new value. The inequality check also stops a round trip when the tool itself reported
        /// the change.
        /// </summary>
        public override int GapX
        {
            get { return base.GapX; }
            set
            {
                base.GapX = value;
                if (this.IsDrawingUserDefinedColumns && (this.DrawingToolRaster.KeGap.Width != value))
                {
                    var gap = this.DrawingToolRaster.KeGap;
                    gap.Width = value;
                    this.DrawingToolRaster.KeGap = gap;

                }
                this.OnAutoPropertyChanged();
            }
        }
        /// <summary>
        /// Same as GapX, but for the height and user-defined rows.
        /// </summary>
        public override int GapY
        {
            get { return base.GapY; }
            set
            {
                base.GapY = value;
                if (this.IsDrawingUserDefinedRows && (this.DrawingToolRaster.KeGap.Height != value))
                {
                    var gap = this.DrawingToolRaster.KeGap;
                    gap.Height = value;
                    this.DrawingToolRaster.KeGap = gap;

                }
                this.OnAutoPropertyChanged();
            }
        }

        /// <summary>
        /// Null when the current tool does not implement IDrawingRasterer.
        /// </summary>
        private IDrawingRasterer DrawingToolRaster
        {
            get { return this.DrawingTool as IDrawingRasterer; }
        }

        /// <summary>
        /// Removes the handler added in the constructor before the base cleanup runs.
        /// </summary>
        public override void Cleanup()
        {
            GlobalStatus.CurrentEdgingTypeChanged -= OnSelectedEdgingTypeChanged;
            base.Cleanup();
        }

        /// <summary>
        /// Copies the tool's KeGap into GapX and GapY. Because the values now match, the setters'
        /// checks skip writing back to the tool. Both notifications are then raised explicitly.
        /// </summary>
        internal override void DrawingToolPropertiesChanged(DrawingProperty drawingProperty)
        {
            if (drawingProperty == DrawingProperty.DrawingRasterKeGap)
            {
                this.GapX = this.DrawingToolRaster.KeGap.Width;
                this.GapY = this.DrawingToolRaster.KeGap.Height;
                this.OnPropertyChanged(() => this.GapX);
                this.OnPropertyChanged(() => this.GapY);
            }
        }
        
        /// <summary>
        /// A wrong element name, a missing or unparsable version, or a missing or unparsable gap
        /// ends loading with a failure report. A version 1 element continues into the nested base
        /// element, which is its first child.
        /// </summary>
        protected override bool Load(XElement node)
        {
            if (node.Name != StorageDataDrawingOptionIdentifier.DrawingRasterOptionsViewModel.ToString())
            {
                FileReport.AddError(StorageDataDrawingOptionIdentifier.DrawingRasterOptionsViewModel.ToString(), node.Name.ToString(), FileReport.ErrorType.NotExpectedAttributeValue, true);
                return false;
            }
            var _version = 0;
            var _versionAttribute = node.Attribute(XAttributeNames.v.ToString());
            if (_versionAttribute == null)
            {
                return this.AddError("VersionAttribute", FileReport.ErrorType.AttributeNotFound);
            }
            if (!int.TryParse(_versionAttribute.Value, out _version))
            {
                return this.AddError("VersionAttribute", FileReport.ErrorType.ValueNotParsable);
            }
            switch (_version)
            {
                case 1:
                    {
                        var attributeName = XAttributeNames.GapX;
                        var attribute = node.Attribute(attributeName.ToString()) ?? node.Attribute(attributeName.ToString());
                        if (attribute != null)
                        {
                            int value;
                            if (!int.TryParse(attribute.Value, out value))
                            {
                                return this.AddError(attributeName.ToString(), FileReport.ErrorType.ValueNotParsable);
                            }
                            this.GapX = value;
                        }
                        else
                        {
                            return this.AddError(attributeName.ToString(), FileReport.ErrorType.AttributeNotFound);
                        }
                        attributeName = XAttributeNames.GapY;
                        attribute = node.Attribute(attributeName.ToString()) ?? node.Attribute(attributeName.ToString());
                        if (attribute != null)
                        {
                            int value;
                            if (!int.TryParse(attribute.Value, out value))
                            {
                                return this.AddError(attributeName.ToString(), FileReport.ErrorType.ValueNotParsable);
                            }
                            this.GapY = value;
                        }
                        else
                        {
                            return this.AddError(attributeName.ToString(), FileReport.ErrorType.AttributeNotFound);
                        }
                        return base.Load((XElement)node.FirstNode);
                    }
                default:
                    {
                        // An unknown version is reported with the final flag false, and loading
                        // returns true without reading the gaps or the base element.
                        FileReport.AddError(StorageDataDrawingOptionIdentifier.DrawingRasterOptionsViewModel.ToString(), "VersionAttribute", FileReport.ErrorType.AttributeVersionNotHandled, false);
                    }
                    break;
            }
            return true;
        }
        /// <summary>
        /// The version comes from the schema. Gaps are written with the invariant culture so that
        /// Load's int.TryParse can read them back. Only version 1 writes the gap attributes.
        /// </summary>
        protected override XElement Save(IStorageSchema schema)
        {
            var version = schema[StorageDataDrawingOptionIdentifier.DrawingRasterOptionsViewModel];
            var result = new XElement(StorageDataDrawingOptionIdentifier.DrawingRasterOptionsViewModel.ToString());
            result.SetAttributeValue(XAttributeNames.v.ToString(), version.ToString(CultureInfo.InvariantCulture));
            switch (version)
            {
                case 1:
                    result.SetAttributeValue(XAttributeNames.GapX.ToString(), this.GapX.ToString(CultureInfo.InvariantCulture));
                    result.SetAttributeValue(XAttributeNames.GapY.ToString(), this.GapY.ToString(CultureInfo.InvariantCulture));
                    break;
            }

            result.Add(base.Save(schema));
            return result;
        }

        /// <summary>
        /// Pushes the current global edging type into the tool. It also runs on every
        /// CurrentEdgingTypeChanged event through OnSelectedEdgingTypeChanged.
        /// </summary>
        protected override void UpdateDrawingTool()
        {
            if (this.DrawingToolRaster != null)
            {
                this.DrawingToolRaster.EdgingMode = GlobalStatus.CurrentEdgingType;
            }
        }
        private void OnSelectedEdgingTypeChanged(object sender, EventArgs e)
        {
            this.UpdateDrawingTool();
        }
    }
}

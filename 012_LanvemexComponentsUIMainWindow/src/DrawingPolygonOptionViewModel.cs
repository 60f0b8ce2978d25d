/*
 * Keeps polygon drawing options (dash pattern, closed and filled state) in step with the active
 * drawing tool, and saves them to and loads them from XML. Most properties read and write the tool
 * that DrawingTool exposes as IDrawingPolygon. Changing closed or filled state raises change
 * notifications for the three combined closed/filled properties, so a UI bound to them as one
 * exclusive choice stays consistent. Change events coming from the tool reach
 * DrawingToolPropertiesChanged and are turned into the same notifications. The XML element holds
 * this class's attributes and nests the raster options element as its first child.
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

    /// <summary>
    /// Turns on the line thickness, direction, line settings, row or column, and user-defined
    /// drawing option groups for polygons.
    /// </summary>
    public class DrawingPolygonOptionViewModel : DrawingRasterOptionsViewModel
    {
        public DrawingPolygonOptionViewModel()
        {
            this.IsLineThicknessAvailable = true;
            this.IsDirectionAvailable = true;
            this.IsLineSettingsAvailable = true;
            this.IsDrawingRowOrColumnAvailable = true;
            this.IsUserDefinedDrawingAvailable = true;
        }
        /// <summary>
        /// Each member's ToString() is the stored XML attribute name, so renaming a member changes
        /// the file format.
        /// </summary>
        private enum XAttributeNames
        {
            v,
            Dots,
            Spaces,
            IsDashedLine,
            IsFilled,
            IsClosed,
        }

        /// <summary>
        /// Reads and writes the serialized options through InterProcessData rather than through a
        /// field of this object.
        /// </summary>
        public override string OptionSerialize
        {
            get
            {
                return InterProcessData.GetDrawingPolygonOption();
            }
            set
            {
                InterProcessData.SetDrawingPolygonOption(value);
            }
        }

        /// <summary>
        /// Null when the current tool does not implement IDrawingPolygon.
        /// </summary>
        private IDrawingPolygon DrawingToolPolygon
        {
            get { return this.DrawingTool as IDrawingPolygon; }
        }
        /// <summary>
        /// Needs a polygon tool, because the getter and setter have no null check. The tool may
        /// also report later changes to this value, which DrawingToolPropertiesChanged turns into a
        /// notification.
        /// </summary>
        public int Dots
        {
            get { return this.DrawingToolPolygon.Dots; }
            set
            {
                this.DrawingToolPolygon.Dots = value;
                this.OnAutoPropertyChanged();
            }
        }
        /// <summary>
        /// With no polygon tool this reads true. The setter still raises its notifications in that
        /// case, so bindings refresh anyway.
        /// </summary>
        public bool IsClosed
        {
            get
            {
                return (this.DrawingToolPolygon == null) || this.DrawingToolPolygon.IsClosed;
            }
            set
            {
                if (this.DrawingToolPolygon != null)
                {
                    this.DrawingToolPolygon.IsClosed = value;
                }
                this.OnPropertyChanged(() => this.IsOpenAndNotFilled);
                this.OnPropertyChanged(() => this.IsClosedAndFilled);
                this.OnPropertyChanged(() => this.IsClosedAndNotFilled);
                this.OnAutoPropertyChanged();
            }
        }
        /// <summary>
        /// Works as one choice in an exclusive group: only a true value changes state, and a false
        /// value only raises the notification. Selecting it sets IsClosed and then IsFilled, and
        /// each of those setters notifies all three combined properties.
        /// </summary>
        public bool IsClosedAndFilled
        {
            get { return this.IsClosed && this.IsFilled; }
            set
            {
                if (value && (this.DrawingToolPolygon != null))
                {
                    this.IsClosed = true;
                    this.IsFilled = true;
                }
                this.OnAutoPropertyChanged();
            }
        }
        public bool IsClosedAndNotFilled
        {
            get { return this.IsClosed && (!this.IsFilled); }
            set
            {
                if (value && (this.DrawingToolPolygon != null))
                {
                    this.IsClosed = true;
                    this.IsFilled = false;
                }
                this.OnAutoPropertyChanged();
            }
        }
        /// <summary>
        /// Hides the base property so that turning dashes on or off also adjusts the pattern.
        /// Turning dashes on lifts a zero Dots or Spaces value to 1, so the pattern is never empty.
        /// For example, Dots 0 and Spaces 3 become 1 and 3. Turning dashes off sets both to 0. When
        /// the value does not change, nothing is touched.
        /// </summary>
        public new bool IsDashedLine
        {
            get { return base.IsDashedLine; }
            set
            {
                if (base.IsDashedLine != value)
                {
                    base.IsDashedLine = value;
                    if (value)
                    {
                        if (this.Dots == 0) this.Dots = 1;
                        if (this.Spaces == 0) this.Spaces = 1;
                    }
                    else
                    {
                        this.Dots = 0;
                        this.Spaces = 0;
                    }
                    this.OnAutoPropertyChanged();
                }
            }
        }
        public bool IsFilled
        {
            get { return (this.DrawingToolPolygon == null) || this.DrawingToolPolygon.IsFilled; }
            set
            {
                if (this.DrawingToolPolygon != null)
                {
                    this.DrawingToolPolygon.IsFilled = value;
                }
                this.OnPropertyChanged(() => this.IsOpenAndNotFilled);
                this.OnPropertyChanged(() => this.IsClosedAndFilled);
                this.OnPropertyChanged(() => this.IsClosedAndNotFilled);
                this.OnAutoPropertyChanged();
            }
        }
        /// <summary>
        /// Reads true when there is no polygon tool, the same as IsClosed and IsFilled, so with no
        /// tool all three combined properties read true.
        /// </summary>
        public bool IsOpenAndNotFilled
        {
            get
            {
                return (this.DrawingToolPolygon == null) || ((!this.IsClosed) && (!this.IsFilled));
            }
            set
            {
                // Sets the tool's IsClosed directly instead of through the IsClosed property. The
                // IsFilled setter that follows raises the notifications for all three combined
                // properties.
                if (value && (this.DrawingToolPolygon != null))
                {
                    this.DrawingToolPolygon.IsClosed = false;
                    this.IsFilled = false;
                }
                this.OnAutoPropertyChanged();
            }
        }
        public int Spaces
        {
            get { return this.DrawingToolPolygon.Spaces; }
            set
            {
                this.DrawingToolPolygon.Spaces = value;
                this.OnAutoPropertyChanged();
            }
        }

        /// <summary>
        /// Maps polygon tool change events to view-model notifications. A change to closed or
        /// filled state refreshes the three combined properties. Every event is then passed on to
        /// the raster base.
        /// </summary>
        internal override void DrawingToolPropertiesChanged(DrawingProperty drawingProperty)
        {
            switch (drawingProperty)
            {
                case DrawingProperty.DrawingPolygonIsClosed:
                case DrawingProperty.DrawingPolygonIsFilled:
                    this.OnPropertyChanged(() => this.IsOpenAndNotFilled);
                    this.OnPropertyChanged(() => this.IsClosedAndFilled);
                    this.OnPropertyChanged(() => this.IsClosedAndNotFilled);
                    break;
                case DrawingProperty.DrawingPolygonDots:
                    this.OnPropertyChanged(() => this.Dots);
                    break;
                case DrawingProperty.DrawingPolygonSpaces:
                    this.OnPropertyChanged(() => this.Spaces);
                    break;
                default:
                    break;
            }

            base.DrawingToolPropertiesChanged(drawingProperty);
        }
        /// <summary>
        /// Reads a version 1 element. The attribute order matters: Dots is read first, then
        /// IsDashedLine, whose setter may overwrite Dots. Spaces is read last, so the stored value
        /// wins. For example, stored Dots 0 with IsDashedLine true, while the current value is
        /// false, leaves Dots at 1. The first attribute that is missing or cannot be parsed stops
        /// loading, and the result of AddError is returned.
        /// </summary>
        protected override bool Load(XElement node)
        {
            if (node.Name != StorageDataDrawingOptionIdentifier.DrawingPolygonOptionViewModel.ToString())
            {
                base.AddError(node.Name.ToString(), FileReport.ErrorType.NotExpectedAttributeValue);
            }
            var versionNumber = 0;
            var versionAttribute = node.Attribute(XAttributeNames.v.ToString());
            if (versionAttribute == null)
            {
                base.AddError("VersionAttribute", FileReport.ErrorType.AttributeNotFound);
            }
            else if (!int.TryParse(versionAttribute.Value, out versionNumber))
            {
                base.AddError("VersionAttribute", FileReport.ErrorType.ValueNotParsable);
            }
            // int.TryParse sets versionNumber to 0 when it fails, and a missing attribute also
            // leaves it at 0. Both cases reach the default branch.
            switch (versionNumber)
            {
                case 1:
                    {
                        var attributeName = XAttributeNames.Dots;
                        var attribute = node.Attribute(attributeName.ToString()) ?? node.Attribute(attributeName.ToString());
                        if (attribute != null)
                        {
                            int value;
                            if (!int.TryParse(attribute.Value, out value))
                            {
                                return base.AddError(attributeName.ToString(), FileReport.ErrorType.ValueNotParsable);
                            }
                            this.Dots = value;
                        }
                        else
                        {
                            return base.AddError(attributeName.ToString(), FileReport.ErrorType.AttributeNotFound);
                        }
                        attributeName = XAttributeNames.IsDashedLine;
                        attribute = node.Attribute(attributeName.ToString()) ?? node.Attribute(attributeName.ToString());
                        if (attribute != null)
                        {
                            bool value;
                            if (!bool.TryParse(attribute.Value, out value))
                            {
                                return base.AddError(attributeName.ToString(), FileReport.ErrorType.ValueNotParsable);
                            }
                            this.IsDashedLine = value;
                        }
                        else
                        {
                            return base.AddError(attributeName.ToString(), FileReport.ErrorType.AttributeNotFound);
                        }
                        attributeName = XAttributeNames.IsFilled;
                        attribute = node.Attribute(attributeName.ToString()) ?? node.Attribute(attributeName.ToString());
                        if (attribute != null)
                        {
                            bool value;
                            if (!bool.TryParse(attribute.Value, out value))
                            {
                                return base.AddError(attributeName.ToString(), FileReport.ErrorType.ValueNotParsable);
                            }
                            this.IsFilled = value;
                        }
                        else
                        {
                            return base.AddError(attributeName.ToString(), FileReport.ErrorType.AttributeNotFound);
                        }
                        attributeName = XAttributeNames.IsClosed;
                        attribute = node.Attribute(attributeName.ToString()) ?? node.Attribute(attributeName.ToString());
                        if (attribute != null)
                        {
                            bool value;
                            if (!bool.TryParse(attribute.Value, out value))
                            {
                                return base.AddError(attributeName.ToString(), FileReport.ErrorType.ValueNotParsable);
                            }
                            this.IsClosed = value;
                        }
                        else
                        {
                            return base.AddError(attributeName.ToString(), FileReport.ErrorType.AttributeNotFound);
                        }
                        attributeName = XAttributeNames.Spaces;
                        attribute = node.Attribute(attributeName.ToString()) ?? node.Attribute(attributeName.ToString());
                        if (attribute != null)
                        {
                            int value;
                            if (!int.TryParse(attribute.Value, out value))
                            {
                                return base.AddError(attributeName.ToString(), FileReport.ErrorType.ValueNotParsable);
                            }
                            this.Spaces = value;
                        }
                        else
                        {
                            return base.AddError(attributeName.ToString(), FileReport.ErrorType.AttributeNotFound);
                        }
                        // The raster options element is expected as the first child node. Save
                        // puts it there by adding it after setting the attributes.
                        return base.Load((XElement)node.FirstNode);
                    }
                default:
                    {
                        // An unhandled version is reported with the final flag false, and loading
                        // then reports success without reading any values.
                        FileReport.AddError(node.Name.LocalName, "VersionAttribute", FileReport.ErrorType.AttributeVersionNotHandled, false);
                    }
                    break;
            }
            return true;
        }
        /// <summary>
        /// Only version 1 writes option attributes. Other schema versions produce an element with
        /// just the version attribute and the nested base element. bool.ToString() writes "True" or
        /// "False", which bool.TryParse in Load accepts.
        /// </summary>
        protected override XElement Save(IStorageSchema schema)
        {
            var version = schema[StorageDataDrawingOptionIdentifier.DrawingPolygonOptionViewModel];
            var result = new XElement(StorageDataDrawingOptionIdentifier.DrawingPolygonOptionViewModel.ToString());
            result.SetAttributeValue(XAttributeNames.v.ToString(), version.ToString(CultureInfo.InvariantCulture));
            switch (version)
            {
                case 1:
                    result.SetAttributeValue(XAttributeNames.Dots.ToString(), this.Dots.ToString(CultureInfo.InvariantCulture));
                    result.SetAttributeValue(XAttributeNames.Spaces.ToString(), this.Spaces.ToString(CultureInfo.InvariantCulture));
                    result.SetAttributeValue(XAttributeNames.IsDashedLine.ToString(), this.IsDashedLine.ToString());
                    result.SetAttributeValue(XAttributeNames.IsFilled.ToString(), this.IsFilled.ToString());
                    result.SetAttributeValue(XAttributeNames.IsClosed.ToString(), this.IsClosed.ToString());
                    break;
            }
            result.Add(base.Save(schema));
            return result;
        }

        /// <summary>
        /// Puts the tool into a consistent state in which a polygon is filled only if it is also
        /// closed. Trace with IsClosed false and IsFilled true: IsClosedAndFilled is false, so the
        /// tool's IsFilled becomes false, and its IsClosed stays false. The second expression works
        /// out to the current IsClosed value whatever IsFilled is.
        /// </summary>
        protected override void UpdateDrawingTool()
        {
            if (this.DrawingToolPolygon != null)
            {
                this.DrawingToolPolygon.IsFilled = this.IsClosedAndFilled;
                this.DrawingToolPolygon.IsClosed = this.IsClosedAndFilled || this.IsClosedAndNotFilled;
            }
            base.UpdateDrawingTool();
        }
    }
}

/*
 * Holds rectangle drawing options, of which the only one stored here is whether the rectangle is
 * filled, on top of the shared raster options. IsFilled reads and writes the tool exposed as
 * IDrawingRectangle. The property change notification comes from the tool's change events, not
 * from the setter. The element saves and loads a version 1 IsFilled attribute, with the raster
 * element nested as its first child. Before the base update, UpdateDrawingTool also turns off the
 * tool's center display.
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

    public class DrawingRectangleOptionViewModel : DrawingRasterOptionsViewModel
    {
        /// <summary>
        /// Turns on line thickness, row or column, user-defined drawing and the text description
        /// group. Direction and line settings are left to their defaults.
        /// </summary>
        public DrawingRectangleOptionViewModel()
        {
            this.IsLineThicknessAvailable = true;
            this.IsDrawingRowOrColumnAvailable = true;
            this.IsUserDefinedDrawingAvailable = true;
            this.IsTextDescriptionGroupAvailable =true;
        }
        private enum XAttributeNames
        {
            v,
            IsFilled,
        }
        
        /// <summary>
        /// Reads and writes the serialized rectangle options through InterProcessData.
        /// </summary>
        public override string OptionSerialize
        {
            get
            {
                return InterProcessData.GetDrawingRectangleOption();
            }
            set
            {
                InterProcessData.SetDrawingRectangleOption(value);
            }
        }
        /// <summary>
        /// Looks up the localized rectangle description through the translation key each time the
        /// property is read.
        /// </summary>
        public override string TextDescription
        {
            get
            {
                return this.Translation[Lanvemex.Resources.TranslationKeys.DrawingOption_RectangleDescription].ToString();
            }
        }
        /// <summary>
        /// Reads true when there is no rectangle tool. The setter raises no notification, because
        /// the tool's DrawingRectangleIsFilled event does that through
        /// DrawingToolPropertiesChanged.
        /// </summary>
        public bool IsFilled
        {
            get { return (this.DrawingToolRectangle == null) || this.DrawingToolRectangle.IsFilled; }
            set
            {
                if (this.DrawingToolRectangle != null)
                {
                    this.DrawingToolRectangle.IsFilled = value;
                }
            }
        }

        private IDrawingRectangle DrawingToolRectangle
        {
            get { return this.DrawingTool as IDrawingRectangle; }
        }

        /// <summary>
        /// Every event is passed on to the raster base, so gap updates still reach this view model.
        /// </summary>
        internal override void DrawingToolPropertiesChanged(DrawingProperty drawingProperty)
        {
            if (drawingProperty == DrawingProperty.DrawingRectangleIsFilled)
            {
                this.OnPropertyChanged(() => this.IsFilled);
            }

            base.DrawingToolPropertiesChanged(drawingProperty);
        }
        /// <summary>
        /// Any error in the name, version or IsFilled attribute ends loading, and the result of
        /// AddError is returned. A valid version 1 element goes on to load its first child as
        /// raster options.
        /// </summary>
        protected override bool Load(XElement node)
        {
            if (node.Name != StorageDataDrawingOptionIdentifier.DrawingRectangleOptionViewModel.ToString())
            {
                return base.AddError(node.Name.ToString(), FileReport.ErrorType.NotExpectedAttributeValue);
            }
            var _version = 0;
            var _versionAttribute = node.Attribute(XAttributeNames.v.ToString());
            if (_versionAttribute == null)
            {
                return base.AddError("VersionAttribute", FileReport.ErrorType.AttributeNotFound);
            }
            if (!int.TryParse(_versionAttribute.Value, out _version))
            {
                return base.AddError("VersionAttribute", FileReport.ErrorType.ValueNotParsable);
            }
            switch (_version)
            {
                case 1:
                    {
                        var attribute = node.Attribute(XAttributeNames.IsFilled.ToString()) ?? node.Attribute(XAttributeNames.IsFilled.ToString());
                        if (attribute != null)
                        {
                            bool isFilled;
                            if (!bool.TryParse(attribute.Value, out isFilled))
                            {
                                return base.AddError(XAttributeNames.IsFilled.ToString(), FileReport.ErrorType.ValueNotParsable);
                            }
                            this.IsFilled = isFilled;
                        }
                        else
                        {
                            return base.AddError(XAttributeNames.IsFilled.ToString(), FileReport.ErrorType.AttributeNotFound);
                        }
                        return base.Load((XElement)node.FirstNode);
                    }
                default:
                    {
                        // An unknown version is reported with the final flag false, and loading
                        // returns true without reading IsFilled or the nested element.
                        FileReport.AddError(node.Name.LocalName, "VersionAttribute", FileReport.ErrorType.AttributeVersionNotHandled, false);
                    }
                    break;
            }
            return true;
        }
        /// <summary>
        /// Only version 1 writes IsFilled. The raster element is always appended as a child, so
        /// Load can find it as the first node.
        /// </summary>
        protected override XElement Save(IStorageSchema schema)
        {
            var version = schema[StorageDataDrawingOptionIdentifier.DrawingRectangleOptionViewModel];
            var result = new XElement(StorageDataDrawingOptionIdentifier.DrawingRectangleOptionViewModel.ToString());
            result.SetAttributeValue(XAttributeNames.v.ToString(), version.ToString(CultureInfo.InvariantCulture));
            switch (version)
            {
                case 1:
                    result.SetAttributeValue(XAttributeNames.IsFilled.ToString(), this.IsFilled.ToString());
                    break;
            }
            result.Add(base.Save(schema));
            return result;
        }

        /// <summary>
        /// Turns off the tool's center display first, then lets the raster base apply the current
        /// edging type.
        /// </summary>
        protected override void UpdateDrawingTool()
        {
            if (this.DrawingToolRectangle != null)
            {
                this.DrawingToolRectangle.IsShowCenter = false;
            }
            base.UpdateDrawingTool();
        }
    }
}

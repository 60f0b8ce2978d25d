/*
 * Configures the pencil drawing tool by turning on the line-thickness and row-or-column options.
 * Before each tool update it picks a thickness mode from the size of the drawn element. Its
 * options are stored as an XML element that wraps the base class data, and no tool-side properties
 * are forwarded.
 */
namespace Lanvemex.Components.UI.MainWindow
{
    using System.Globalization;
    using System.Linq.Expressions;
    using System.Xml.Linq;
    using Lanvemex.Components.Business.Drawing;
    using Lanvemex.Components.Data.PatternData;

    public class DrawingPencilOptionViewModel : DrawingOptionViewModelBase
    {
        public DrawingPencilOptionViewModel()
        {
            IsLineThicknessAvailable = true;
            IsDrawingRowOrColumnAvailable = true;
        }

        public override string OptionSerialize
        {
            get { return InterProcessData.GetDrawingPencilOption(); }
            set { InterProcessData.SetDrawingPencilOption(value); }
        }

        /// <summary>
        /// Left empty, so no tool-side change raises a notification from this class.
        /// </summary>
        internal override void DrawingToolPropertiesChanged(DrawingProperty drawingProperty)
        {
        }

        /// <summary>
        /// Accepts an element named with the DrawingOptionsViewModelBase identifier, which is the
        /// same name Save writes. For version 1 it passes the element's first child node to the
        /// base class. Other versions are logged as outdated, and true is returned without loading
        /// anything.
        /// </summary>
        protected override bool Load(XElement node)
        {
            if (node.Name != StorageDataDrawingOptionIdentifier.DrawingOptionsViewModelBase.ToString())
                return AddError(node.Name.ToString(), FileReport.ErrorType.WrongName);

            var version = node.Attribute(XAttributeNames.v.ToString());
            if (version == null)
                return AddError("VersionAttribute", FileReport.ErrorType.NotExistAttribute);

            int v;
            if (!int.TryParse(version.Value, out v))
                return AddError("VersionAttribute", FileReport.ErrorType.ConvError);

            if (v == 1)
            {
                return base.Load((XElement)node.FirstNode);
            }

            FileReport.AddError(node.Name.LocalName, "VersionAttribute", FileReport.ErrorType.OutdatedVersion, false);
            return true;
        }

        protected override XElement Save(IStorageSchema schema)
        {
            // The version is looked up under the pencil identifier even though the element carries
            // the base identifier's name. Load checks only the name and the version value.
            int version = schema[StorageDataDrawingOptionIdentifier.DrawingPencilOptionViewModel];
            XElement node = new XElement(StorageDataDrawingOptionIdentifier.DrawingOptionsViewModelBase.ToString());
            node.SetAttributeValue(XAttributeNames.v.ToString(),
                version.ToString(CultureInfo.InvariantCulture));

            node.Add(base.Save(schema));
            return node;
        }

        protected override void UpdateDrawingTool()
        {
            if (DrawingTool != null)
            {
                // An element larger than 1 in either dimension, such as 2 by 1, gets
                // ThicknessMode.Empty; only a 1 by 1 element gets SlightlyThick. The base update
                // runs afterwards whether or not a tool is set.
                if (DrawingTool.HeightOfDrawingElement > 1 || DrawingTool.WidthOfDrawingElement > 1)
                {
                    DrawingTool.ThicknessMode = ThicknessMode.Empty;
                }
                else
                {
                    DrawingTool.ThicknessMode = ThicknessMode.SlightlyThick;
                }
            }

            base.UpdateDrawingTool();
        }

        private enum XAttributeNames
        {
            v,
        }
    }
}

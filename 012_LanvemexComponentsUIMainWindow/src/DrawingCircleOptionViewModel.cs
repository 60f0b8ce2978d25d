/*
 * Presents the circle drawing tool's settings to the user interface and stores them as XML.
 * IsFilled is forwarded to the active DrawingTool when it implements IDrawingCircle. Changes made
 * on the tool side come back through DrawingToolPropertiesChanged as property notifications. Save
 * writes an element with a version attribute, IsFilled for version 1, and the base class element
 * as its child. Load checks the name and version, applies IsFilled and then passes that first
 * child to the base Load, so the two methods must keep the same layout.
 */
using Lanvemex.Components.Business.Drawing;
using Lanvemex.Components.Data.PatternData;
using System;
using System.Globalization;
using System.Xml.Linq;

namespace Lanvemex.Components.UI.MainWindow
{
    public class DrawingCircleOptionViewModel : DrawingRasterOptionsViewModel
    {
        #region Enums

        /// <summary>
        /// Attribute names in the XML are these member names turned into strings, so renaming a
        /// member changes the stored format and older files no longer load.
        /// </summary>
        private enum XAttributeNames
        {
            v,
            IsFilled,
        }

        #endregion

        #region Construction

        public DrawingCircleOptionViewModel()
        {
            IsLineThicknessAvailable          = true;
            IsDrawingRowOrColumnAvailable     = true;
            IsUserDefinedDrawingAvailable     = true;
            IsTextDescriptionGroupAvailable = true;
        }

        #endregion

        #region Properties

        public override string OptionSerialize
        {
            get { return InterProcessData.GetDrawingCircleOption(); }
            set { InterProcessData.SetDrawingCircleOption(value); }
        }

        public override string TextDescription
        {
            get { return Translation[@"DrawingOption_CircleDescription"].ToString(); }
        }

        public bool IsFilled
        {
            // With no circle tool attached (DrawingTool null or of another kind), the getter
            // reports true and the setter does nothing, so reading never fails.
            get
            {
                // Ohne DrawingTool einfach true liefern
                return DrawingToolCircle == null ? true : DrawingToolCircle.IsFilled;
            }

            set
            {
                if (DrawingToolCircle != null)
                    DrawingToolCircle.IsFilled = value;
            }
        }

        #endregion

        #region Helpers

        private IDrawingCircle DrawingToolCircle
        {
            get { return DrawingTool as IDrawingCircle; }
        }

        #endregion

        #region Methoden Drawing-Model-Beobachtung

        internal override void DrawingToolPropertiesChanged(DrawingProperty drawingProperty)
        {
            // Only the filled flag is specific to circles. Every property, this one included,
            // still reaches the base handler for the shared settings.
            if (drawingProperty == DrawingProperty.DrawingCircleIsFilled)
                OnPropertyChanged(() => IsFilled);

            base.DrawingToolPropertiesChanged(drawingProperty);
        }

        #endregion

        #region Storage

        protected override bool Load(XElement node)
        {
            string type = StorageDataDrawingOptionIdentifier.DrawingCircleOptionViewModel.ToString();
            if (node.Name != type)
            {
                FileReport.AddError(@type, node.Name.ToString(), FileReport.ErrorType.WrongName, true);
                return false;
            }

            XAttribute attributeVersion = node.Attribute(XAttributeNames.v.ToString());
            if (attributeVersion == null)
            {
                FileReport.AddError(node.Name.LocalName, "VersionAttribute", FileReport.ErrorType.AttributeMissing, true);
                return false;
            }

            int version;
            bool success = int.TryParse(attributeVersion.Value, out version);
            if (!success)
            {
                FileReport.AddError(node.Name.LocalName, "VersionAttribute", FileReport.ErrorType.AttributeValueCorrupt, true);
                return false;
            }

            // Only version 1 is understood. For any other number the element is reported as
            // incompatible, yet true is returned and base.Load is skipped, so the base settings
            // keep their current values.
            if (version == 1)
            {
                XAttribute attributeIsFilled = node.Attribute(XAttributeNames.IsFilled.ToString());
                if (attributeIsFilled == null)
                    attributeIsFilled = node.Attribute(XAttributeNames.IsFilled.ToString());

                // Save writes the flag with bool.ToString, for example "True", and bool.TryParse
                // reads that back without regard to case.
                if (attributeIsFilled != null)
                {
                    bool v;
                    success = bool.TryParse(attributeIsFilled.Value, out v);
                    if (!success)
                    {
                        FileReport.AddError(node.Name.LocalName, XAttributeNames.IsFilled.ToString(), FileReport.ErrorType.AttributeValueCorrupt, true);
                        return false;
                    }
                    IsFilled = v;
                }
                else
                {
                    FileReport.AddError(node.Name.LocalName, XAttributeNames.IsFilled.ToString(), FileReport.ErrorType.AttributeMissing, true);
                    return false;
                }
            }
            else
            {
                FileReport.AddError(node.Name.LocalName, "VersionAttribute", FileReport.ErrorType.VersionNotCompatible, false);
                return true;
            }
            // The base settings are the first child node, as added by Save. It must be an element
            // for the cast to succeed.
            return base.Load((XElement)node.FirstNode);
        }


        protected override XElement Save(IStorageSchema schema)
        {
            // The schema decides which format version is written. Only version 1 adds IsFilled;
            // any other version writes just v and the base child.
            int version = schema[StorageDataDrawingOptionIdentifier.DrawingCircleOptionViewModel];

            XElement node = new XElement(StorageDataDrawingOptionIdentifier.DrawingCircleOptionViewModel.ToString());
            node.SetAttributeValue(XAttributeNames.v.ToString(), version.ToString(CultureInfo.InvariantCulture));

            if (version == 1)
                node.SetAttributeValue(XAttributeNames.IsFilled.ToString(), IsFilled.ToString());

            node.Add(base.Save(schema));
            return node;
        }

        #endregion

        #region DrawingChange

        protected override void UpdateDrawingTool()
        {
            // The centre marker is switched off on the circle tool before the base applies its
            // common updates.
            if (DrawingToolCircle != null)
                DrawingToolCircle.IsShowCenter = false;

            base.UpdateDrawingTool();
        }

        #endregion
    }
}

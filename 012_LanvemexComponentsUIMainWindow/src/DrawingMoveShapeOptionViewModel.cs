/*
 * Option view model for the move-shape tool. It hides the appearance and text description groups
 * and has no option string: OptionSerialize returns null and ignores assignment. It stores only a
 * version number, writing a versioned element around the base element. Load checks the name and
 * version and passes that child on for version 1.
 */
using Lanvemex.Components.Business.Drawing;
using Lanvemex.Components.Data.PatternData;
using System;
using System.Globalization;
using System.Xml.Linq;

namespace Lanvemex.Components.UI.MainWindow
{
    public class DrawingMoveShapeOptionViewModel : DrawingOptionViewModelBase
    {
        #region Enums

        private enum XAttributeNames
        {
            v,
        }

        #endregion

        #region Construction

        public DrawingMoveShapeOptionViewModel()
        {
            IsAppearanceGroupAvailable      = false;
            IsTextDescriptionGroupAvailable = false;
        }

        #endregion

        #region IDrawingOption-Methoden

        public override string OptionSerialize
        {
            get { return null; }
            set { /* Unnoetig */ }
        }

        #endregion

        #region Methoden Drawing-Model-Beobachtung

        /// <summary>
        /// Any tool property change just re-raises TextDescription, which this class inherits
        /// without overriding. The base handler is not called.
        /// </summary>
        internal override void DrawingToolPropertiesChanged(DrawingProperty drawingProperty) { OnPropertyChanged(() => TextDescription); }

        #endregion

        #region Storage

        protected override bool Load(XElement node)
        {
            string type = StorageDataDrawingOptionIdentifier.DrawingMoveShapeOptionViewModel.ToString();
            // Each failed check returns AddError's result right away, ending the load.
            if (node.Name != type)
                return AddError(node.Name.ToString(), FileReport.ErrorType.WrongName);

            XAttribute attributeVersion = node.Attribute(XAttributeNames.v.ToString());
            if (attributeVersion == null)
                return AddError("VersionAttribute", FileReport.ErrorType.AttributeMissing);

            int version;
            bool success = int.TryParse(attributeVersion.Value, out version);
            if (!success)
                return AddError("VersionAttribute", FileReport.ErrorType.AttributeValueCorrupt);


            // Version 1 has nothing of its own to read, so it falls through to the base Load. Any
            // other version is reported and returns true without touching the base settings.
            if (version == 1)
            {
            }
            else
            {
                FileReport.AddError(node.Name.LocalName, "VersionAttribute", FileReport.ErrorType.VersionNotCompatible, false);
                return true;
            }
            // Reads the base settings from the first child that Save added.
            return base.Load((XElement)node.FirstNode);
        }


        protected override XElement Save(IStorageSchema schema)
        {
            int version = schema[StorageDataDrawingOptionIdentifier.DrawingMoveShapeOptionViewModel];

            XElement node = new XElement(StorageDataDrawingOptionIdentifier.DrawingMoveShapeOptionViewModel.ToString());
            node.SetAttributeValue(XAttributeNames.v.ToString(), version.ToString(CultureInfo.InvariantCulture));

            node.Add(base.Save(schema));
            return node;
        }

        #endregion
    }
}

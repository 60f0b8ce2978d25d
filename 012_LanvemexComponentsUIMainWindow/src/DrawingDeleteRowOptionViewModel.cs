/*
 * Backs the delete-row tool's option panel, which hides the appearance and text description groups
 * and holds no settings of its own. The option string passes through InterProcessData, and tool
 * property changes are ignored. Save writes a versioned element around the base class element.
 * Load validates the name and version and, for version 1, forwards the first child to the base
 * Load.
 */
using Lanvemex.Components.Business.Drawing;
using Lanvemex.Components.Data.PatternData;
using System;
using System.Globalization;
using System.Xml.Linq;

namespace Lanvemex.Components.UI.MainWindow
{
    public class DrawingDeleteRowOptionViewModel : DrawingOptionViewModelBase
    {
        #region Enums

        private enum XAttributeNames
        {
            v,
        }

        #endregion

        #region Construction

        public DrawingDeleteRowOptionViewModel()
        {
            IsAppearanceGroupAvailable      = false;
            IsTextDescriptionGroupAvailable = false;
        }

        #endregion

        #region IDrawingOption-Methoden

        public override string OptionSerialize
        {
            get { return InterProcessData.GetDrawingDeleteRowOption(); }
            set { InterProcessData.SetDrawingDeleteRowOption(value); }
        }

        public override string TextDescription
        {
            get { return Translation[@"DeleteRow_StartRibbonCommandTooltip"].ToString(); }
        }

        public override void OnLanguageChanged()
        {
            // The lambda names TextDescription through the compiler, so a rename keeps this
            // notification in step.
            OnPropertyChanged(() => TextDescription);
            base.OnLanguageChanged();
        }

        #endregion

        #region Methoden Drawing-Model-Beobachtung

        /// <summary>
        /// Tool property changes are ignored entirely, and the base handler is not called either.
        /// </summary>
        internal override void DrawingToolPropertiesChanged(DrawingProperty drawingProperty) { /* Unnoetig */ }

        #endregion

        #region Storage

        protected override bool Load(XElement node)
        {
            string type = StorageDataDrawingOptionIdentifier.DrawingDeleteRowOptionViewModel.ToString();
            // Each failed check returns AddError's result immediately, stopping the load.
            if (node.Name != type)
                return AddError(node.Name.ToString(), FileReport.ErrorType.WrongName);

            XAttribute attributeVersion = node.Attribute(XAttributeNames.v.ToString());
            if (attributeVersion == null)
                return AddError("VersionAttribute", FileReport.ErrorType.AttributeMissing);

            int version;
            bool success = int.TryParse(attributeVersion.Value, out version);
            if (!success)
                return AddError("VersionAttribute", FileReport.ErrorType.AttributeValueCorrupt);


            // Version 1 stores nothing beyond v, so the empty branch leads straight to the base
            // Load. Other versions are reported as incompatible and return true with the base
            // settings left untouched.
            if (version == 1)
            {
            }
            else
            {
                FileReport.AddError(node.Name.LocalName, "VersionAttribute", FileReport.ErrorType.VersionNotCompatible, false);
                return true;
            }
            return base.Load((XElement)node.FirstNode);
        }


        /// <summary>
        /// Only the version number and the base child are written, whatever version the schema
        /// gives.
        /// </summary>
        protected override XElement Save(IStorageSchema schema)
        {
            int version = schema[StorageDataDrawingOptionIdentifier.DrawingDeleteRowOptionViewModel];

            XElement node = new XElement(StorageDataDrawingOptionIdentifier.DrawingDeleteRowOptionViewModel.ToString());
            node.SetAttributeValue(XAttributeNames.v.ToString(), version.ToString(CultureInfo.InvariantCulture));

            node.Add(base.Save(schema));
            return node;
        }

        #endregion
    }
}

/*
 * Backs the delete-needle tool's option panel, which hides the appearance and text description
 * groups and has no settings of its own. Its option string passes through InterProcessData, and
 * any tool property change only refreshes TextDescription. Save writes a versioned element
 * wrapping the base class element. Load checks the name and version and, for version 1, hands that
 * child to the base Load.
 */
using Lanvemex.Components.Business.Drawing;
using Lanvemex.Components.Data.PatternData;
using System;
using System.Globalization;
using System.Xml.Linq;

namespace Lanvemex.Components.UI.MainWindow
{
    public class DrawingDeleteNeedleOptionViewModel : DrawingOptionViewModelBase
    {
        #region Enums

        /// <summary>
        /// Attribute names come from the member names via ToString, so renaming v changes the
        /// stored format.
        /// </summary>
        private enum XAttributeNames
        {
            v,
        }

        #endregion

        #region Construction

        public DrawingDeleteNeedleOptionViewModel()
        {
            IsAppearanceGroupAvailable      = false;
            IsTextDescriptionGroupAvailable = false;
        }

        #endregion

        #region IDrawingOption-Methoden

        public override string OptionSerialize
        {
            get { return InterProcessData.GetDrawingDeleteNeedleOption(); }
            set { InterProcessData.SetDrawingDeleteNeedleOption(value); }
        }

        public override string TextDescription
        {
            get { return Translation[@"DeleteColumn_StartRibbonCommandTooltip"].ToString(); }
        }

        /// <summary>
        /// The change is raised by the property name as a string, so renaming TextDescription
        /// requires updating this literal as well.
        /// </summary>
        public override void OnLanguageChanged()
        {
            OnPropertyChanged("TextDescription");
            base.OnLanguageChanged();
        }

        #endregion

        #region Methoden Drawing-Model-Beobachtung

        /// <summary>
        /// Whatever changed on the tool, only TextDescription is re-raised, and the base handler is
        /// not called.
        /// </summary>
        internal override void DrawingToolPropertiesChanged(DrawingProperty drawingProperty) { OnPropertyChanged(() => TextDescription); }

        #endregion

        #region Storage

        protected override bool Load(XElement node)
        {
            string type = StorageDataDrawingOptionIdentifier.DrawingDeleteNeedleOptionViewModel.ToString();
            // Each failed check returns the result of AddError directly, so the load ends at the
            // first problem.
            if (node.Name != type)
                return AddError(node.Name.ToString(), FileReport.ErrorType.WrongName);

            XAttribute attributeVersion = node.Attribute(XAttributeNames.v.ToString());
            if (attributeVersion == null)
                return AddError("VersionAttribute", FileReport.ErrorType.AttributeMissing);

            int version;
            bool success = int.TryParse(attributeVersion.Value, out version);
            if (!success)
                return AddError("VersionAttribute", FileReport.ErrorType.AttributeValueCorrupt);


            // Version 1 carries no attributes beyond v, so the empty branch falls through to the
            // base Load. Any other version is reported as incompatible and returns true without
            // loading the base settings.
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


        protected override XElement Save(IStorageSchema schema)
        {
            int version = schema[StorageDataDrawingOptionIdentifier.DrawingDeleteNeedleOptionViewModel];

            XElement node = new XElement(StorageDataDrawingOptionIdentifier.DrawingDeleteNeedleOptionViewModel.ToString());
            node.SetAttributeValue(XAttributeNames.v.ToString(), version.ToString(CultureInfo.InvariantCulture));

            node.Add(base.Save(schema));
            return node;
        }

        #endregion
    }
}

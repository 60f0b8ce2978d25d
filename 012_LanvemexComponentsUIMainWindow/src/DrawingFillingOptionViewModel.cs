/*
 * Binds the flood-fill tool's search criteria, diagonal growth and search direction to the user
 * interface and persists them as XML. Each property is read and written directly on the active
 * DrawingTool viewed as IDrawingFilling, and OnAutoPropertyChanged is raised on set. Changes made
 * on the tool side are turned into notifications by DrawingToolPropertiesChanged.
 * SelectedFillingDirection links the combo items in FillingDirections to the tool's
 * SearchDirection through each item's HelperObject. For version 1, Save writes six attributes plus
 * the base element as a child, and Load reads them back in the same order before loading that
 * child.
 */
using Lanvemex.Components.Business;
using Lanvemex.Components.Business.Drawing;
using Lanvemex.Components.Data.PatternData;
using Lanvemex.Components.UI.Helpers;
using System;
using System.Globalization;
using System.Linq;
using System.Xml.Linq;

namespace Lanvemex.Components.UI.MainWindow
{
    public class DrawingFillingOptionViewModel : DrawingRasterOptionsViewModel
    {
        #region Enums

        /// <summary>
        /// XML attribute names are these member names via ToString, so renaming a member changes
        /// the file format.
        /// </summary>
        private enum XAttributeNames
        {
            v,
            IsSearchBackgroundColor,
            IsSearchNeedleActionKe,
            IsSearchSelection,
            IsRegardRegionBorder,
            IsDiagonalGrow,
            SearchDirection,
        }

        #endregion

        #region Construction

        public DrawingFillingOptionViewModel()
        {
            // Enables the search criteria group together with row or column and user-defined
            // drawing, which is a different set from the circle options.
            IsSearchCriteriaGroupAvailable  = true;
            IsDrawingRowOrColumnAvailable   = true;
            IsUserDefinedDrawingAvailable   = true;
        }

        #endregion

        #region DrawingFillingOption-Properties

        /// <summary>
        /// Precondition for these properties: DrawingTool must implement IDrawingFilling, because
        /// DrawingToolFilling is dereferenced without a null check and, unlike the circle view
        /// model, has no fallback value.
        /// </summary>
        public override bool IsDiagonalGrow
        {
            get { return DrawingToolFilling.IsGrowDiagonal; }
            set
            {
                DrawingToolFilling.IsGrowDiagonal = value;
                OnAutoPropertyChanged();
            }
        }

        public override bool IsSearchBackgroundColor
        {
            get { return DrawingToolFilling.IsSearchBackgroundColor; }
            set
            {
                DrawingToolFilling.IsSearchBackgroundColor = value;
                OnAutoPropertyChanged();
            }
        }

        /// <summary>
        /// The view model spelling IsSearchNeedleActionKe maps onto the tool member
        /// IsSearchNeedleactionKe. The XML attribute uses the view model spelling.
        /// </summary>
        public override bool IsSearchNeedleActionKe
        {
            get { return DrawingToolFilling.IsSearchNeedleactionKe; }
            set
            {
                DrawingToolFilling.IsSearchNeedleactionKe = value;
                OnAutoPropertyChanged();
            }
        }

        public override bool IsSearchSelection
        {
            get { return DrawingToolFilling.IsSearchSelection; }
            set
            {
                DrawingToolFilling.IsSearchSelection = value;
                OnAutoPropertyChanged();
            }
        }

        public override bool IsRegardRegionBorder
        {
            get { return DrawingToolFilling.IsRegardRegionBorder; }
            set
            {
                DrawingToolFilling.IsRegardRegionBorder = value;
                OnAutoPropertyChanged();
            }
        }

        #endregion

        #region IDrawingOption-Methoden

        public override string OptionSerialize
        {
            get { return InterProcessData.GetDrawingFillingOption(); }
            set { InterProcessData.SetDrawingFillingOption(value); }
        }

        #endregion

        #region Hilfsmethoden

        public override ImageTextComboBoxItem SelectedFillingDirection
        {
            get
            {
                // Finds the combo item whose HelperObject, cast to SearchDirectionType, equals the
                // tool's direction. FirstOrDefault yields null when no item matches.
                return FillingDirections.FirstOrDefault(item => (SearchDirectionType)item.DropDownContent.HelperObject == DrawingToolFilling.SearchDirection);
            }

            set
            {
                // Expects a non-null item whose HelperObject is a SearchDirectionType, because the
                // cast is not checked.
                SearchDirection = ((SearchDirectionType)value.DropDownContent.HelperObject);
                OnAutoPropertyChanged();
            }
        }

        #endregion

        #region Helper

        private IDrawingFilling DrawingToolFilling
        {
            get { return DrawingTool as IDrawingFilling; }
        }

        /// <summary>
        /// Save and Load go through this shortcut, so the stored text is the enum member name
        /// rather than a combo item.
        /// </summary>
        private SearchDirectionType SearchDirection { get { return DrawingToolFilling.SearchDirection; } set { DrawingToolFilling.SearchDirection = value; } }

        #endregion

        #region Methoden Drawing-Model-Beobachtung

        internal override void DrawingToolPropertiesChanged(DrawingProperty drawingProperty)
        {
            // Maps each filling-specific tool property to the view model property bound to it. A
            // SearchDirection change refreshes SelectedFillingDirection, since that is the
            // property that exposes the direction. Unlisted properties only reach the base call
            // below, which runs in every case.
            switch (drawingProperty)
            {
                case DrawingProperty.DrawingFillingIsSearchBackgroundColor:
                    OnPropertyChanged(() => IsSearchBackgroundColor);

                    break;

                case DrawingProperty.DrawingFillingIsSearchNeedleactionKe:
                    OnPropertyChanged(() => IsSearchNeedleActionKe);

                    break;

                case DrawingProperty.DrawingFillingIsSearchSelection:
                    OnPropertyChanged(() => IsSearchSelection);

                    break;

                case DrawingProperty.DrawingFillingIsRegardRegionBorder:
                    OnPropertyChanged(() => IsRegardRegionBorder);

                    break;

                case DrawingProperty.DrawingFillingIsGrowDiagonal:
                    OnPropertyChanged(() => IsDiagonalGrow);

                    break;

                case DrawingProperty.DrawingFillingSearchDirection:
                    OnPropertyChanged(() => SelectedFillingDirection);

                    break;
            }
            base.DrawingToolPropertiesChanged(drawingProperty);
        }

        #endregion

        #region Storage

        protected override bool Load(XElement node)
        {
            string type = StorageDataDrawingOptionIdentifier.DrawingFillingOptionViewModel.ToString();
            // Unlike the other option view models, failed checks here record an error through
            // AddError but do not return, so loading continues past them.
            if (node.Name != type)
                AddError(node.Name.ToString(), FileReport.ErrorType.WrongName);

            XAttribute attributeVersion = node.Attribute(XAttributeNames.v.ToString());
            if (attributeVersion == null)
                AddError("VersionAttribute", FileReport.ErrorType.AttributeMissing);

            // Starting at 0 sends a missing version into the incompatible branch. For example,
            // with v absent the version stays 0, VersionNotCompatible is reported and true is
            // returned. A failed int.TryParse also sets version to 0.
            int version = 0;
            if (attributeVersion != null)
            {
                bool success = int.TryParse(attributeVersion.Value, out version);
                if (!success)
                    AddError("VersionAttribute", FileReport.ErrorType.AttributeValueCorrupt);
            }

            if (version == 1)
            {
                XAttribute attribute;
                // The six attributes are read in the order Save writes them, each with the same
                // steps: look up, parse, report corrupt or missing, then assign.
                XAttributeNames attributeName = XAttributeNames.IsSearchBackgroundColor;
                attribute = node.Attribute(attributeName.ToString());
                if (attribute == null)
                    attribute = node.Attribute(attributeName.ToString());

                if (attribute != null)
                {
                    bool value;
                    // When parsing fails, TryParse sets value to false, and that false is assigned
                    // after the error is recorded.
                    bool success = bool.TryParse(attribute.Value, out value);
                    if (!success)
                        AddError(attributeName.ToString(), FileReport.ErrorType.AttributeValueCorrupt);
                    IsSearchBackgroundColor = value;
                }
                else
                    AddError(attributeName.ToString(), FileReport.ErrorType.AttributeMissing);

                attributeName = XAttributeNames.IsSearchNeedleActionKe;
                attribute = node.Attribute(attributeName.ToString());
                if (attribute == null)
                    attribute = node.Attribute(attributeName.ToString());

                if (attribute != null)
                {
                    bool value;
                    bool success = bool.TryParse(attribute.Value, out value);
                    if (!success)
                        AddError(attributeName.ToString(), FileReport.ErrorType.AttributeValueCorrupt);
                    IsSearchNeedleActionKe = value;
                }
                else
                    AddError(attributeName.ToString(), FileReport.ErrorType.AttributeMissing);

                attributeName = XAttributeNames.IsSearchSelection;
                attribute = node.Attribute(attributeName.ToString());
                if (attribute == null)
                    attribute = node.Attribute(attributeName.ToString());

                if (attribute != null)
                {
                    bool value;
                    bool success = bool.TryParse(attribute.Value, out value);
                    if (!success)
                        AddError(attributeName.ToString(), FileReport.ErrorType.AttributeValueCorrupt);

                    IsSearchSelection = value;
                }
                else
                    AddError(attributeName.ToString(), FileReport.ErrorType.AttributeMissing);

                attributeName = XAttributeNames.IsRegardRegionBorder;
                attribute = node.Attribute(attributeName.ToString());
                if (attribute == null)
                    attribute = node.Attribute(attributeName.ToString());

                if (attribute != null)
                {
                    bool value;
                    bool success = bool.TryParse(attribute.Value, out value);
                    if (!success)
                        AddError(attributeName.ToString(), FileReport.ErrorType.AttributeValueCorrupt);

                    IsRegardRegionBorder = value;
                }
                else
                    AddError(attributeName.ToString(), FileReport.ErrorType.AttributeMissing);

                attributeName = XAttributeNames.IsDiagonalGrow;
                attribute = node.Attribute(attributeName.ToString());
                if (attribute == null)
                    attribute = node.Attribute(attributeName.ToString());

                if (attribute != null)
                {
                    bool value;
                    bool success = bool.TryParse(attribute.Value, out value);
                    if (!success)
                        AddError(attributeName.ToString(), FileReport.ErrorType.AttributeValueCorrupt);
                    IsDiagonalGrow = value;
                }
                else
                    AddError(attributeName.ToString(), FileReport.ErrorType.AttributeMissing);

                attributeName = XAttributeNames.SearchDirection;
                attribute = node.Attribute(attributeName.ToString());
                if (attribute == null)
                    attribute = node.Attribute(attributeName.ToString());

                if (attribute != null)
                {
                    SearchDirectionType value;
                    // Enum.TryParse reads the member name that Save produced with
                    // SearchDirection.ToString. When it fails, value is the enum's default and is
                    // still applied.
                    bool success = Enum.TryParse(attribute.Value, out value);
                    if (!success)
                        AddError(attributeName.ToString(), FileReport.ErrorType.AttributeValueCorrupt);
                    SearchDirection = value;
                    // Re-applies the loaded direction through the combo property so that
                    // OnAutoPropertyChanged notifies the binding of the new selection.
                    SelectedFillingDirection = FillingDirections.FirstOrDefault(item => item.DropDownContent.HelperObject.Equals(SearchDirection));
                }
                else
                    AddError(attributeName.ToString(), FileReport.ErrorType.AttributeMissing);
            }
            else
            {
                // An unknown version is reported as incompatible and returns true. Attributes that
                // were already applied stay set, and the base settings are not loaded.
                FileReport.AddError(node.Name.LocalName, "VersionAttribute", FileReport.ErrorType.VersionNotCompatible, false);
                return true;
            }
            // The base settings sit in the first child node written by Save, which must be an
            // element for the cast.
            return base.Load((XElement)node.FirstNode);
        }


        protected override XElement Save(IStorageSchema schema)
        {
            int version = schema[StorageDataDrawingOptionIdentifier.DrawingFillingOptionViewModel];

            XElement node = new XElement(StorageDataDrawingOptionIdentifier.DrawingFillingOptionViewModel.ToString());
            node.SetAttributeValue(XAttributeNames.v.ToString(), version.ToString(CultureInfo.InvariantCulture));

            // Only version 1 writes the six settings. bool and enum ToString produce strings that
            // Load's TryParse calls accept, for example "False" or a direction member name.
            if (version == 1)
            {
                node.SetAttributeValue(XAttributeNames.IsSearchBackgroundColor.ToString(), IsSearchBackgroundColor.ToString());
                node.SetAttributeValue(XAttributeNames.IsSearchNeedleActionKe.ToString(), IsSearchNeedleActionKe.ToString());
                node.SetAttributeValue(XAttributeNames.IsSearchSelection.ToString(),      IsSearchSelection.ToString());
                node.SetAttributeValue(XAttributeNames.IsRegardRegionBorder.ToString(),   IsRegardRegionBorder.ToString());
                node.SetAttributeValue(XAttributeNames.IsDiagonalGrow.ToString(),         IsDiagonalGrow.ToString());
                node.SetAttributeValue(XAttributeNames.SearchDirection.ToString(),        SearchDirection.ToString());
            }

            node.Add(base.Save(schema));
            return node;
        }

        #endregion
    }
}

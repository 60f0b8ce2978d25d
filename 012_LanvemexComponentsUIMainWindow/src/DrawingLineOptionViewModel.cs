/*
 * Makes the line tool's dot and space counts bindable and stores them in XML together with the
 * inherited dashed-line flag. Dots and Spaces pass straight through to the current drawing tool
 * cast to IDrawingLine. Tool-side changes come back through DrawingToolPropertiesChanged as
 * notifications. Load and Save keep the options as attributes of one element whose first child
 * holds the base class's settings.
 */
#region Using Directives

using Lanvemex.Components.Business.Drawing;
using Lanvemex.Components.Data.PatternData;
using static Lanvemex.Components.Data.PatternData.FileReport;
using Lanvemex.Components.UI.CommonResources;
using System;
using System.Globalization;
using System.Timers;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Xml.Linq;

#endregion

namespace Lanvemex.Components.UI.MainWindow
{
    public class DrawingLineOptionViewModel : DrawingOptionViewModelBase
    {
        /// <summary>
        /// Enables the thickness, line-settings, row-or-column and direction parts of the inherited
        /// option flags.
        /// </summary>
        public DrawingLineOptionViewModel()
        {
            IsLineThicknessAvailable = true;
            IsLineSettingsAvailable = true;
            IsDrawingRowOrColumnAvailable = true;
            IsDirectionAvailable = true;
        }

        #region Option XAttribute Name Enum

        /// <summary>
        /// Member names become XML attribute names through ToString, so renaming a member changes
        /// the file format.
        /// </summary>
        private enum XAttributeNames
        {
            v,
            Dots,
            Spaces,
            IsDashedLine,
        }

        #endregion

        #region Option Serialize

        /// <summary>
        /// Passes the line option's string form to and from InterProcessData.
        /// </summary>
        public override string OptionSerialize
        {
            get { return InterProcessData.GetDrawingLineOption(); }
            set { InterProcessData.SetDrawingLineOption(value); }
        }

        #endregion

        #region Option

        /// <summary>
        /// There is no null check here, so a line tool must be attached before this property is
        /// read or written. The setter raises a notification on every assignment, whether or not
        /// the value changed.
        /// </summary>
        public int Dots
        {
            get { return DrawingToolLine.Dots; }
            set
            {
                DrawingToolLine.Dots = value;
                OnAutoPropertyChanged();
            }
        }

        /// <summary>
        /// Works as a pass-through in the same way as Dots and has the same need for an attached
        /// line tool.
        /// </summary>
        public int Spaces
        {
            get { return DrawingToolLine.Spaces; }
            set
            {
                DrawingToolLine.Spaces = value;
                OnAutoPropertyChanged();
            }
        }

        #endregion

        #region Drawing Tool Property

        /// <summary>
        /// This is null when the current tool does not implement IDrawingLine.
        /// </summary>
        private IDrawingLine DrawingToolLine => DrawingTool as IDrawingLine;

        #endregion

        #region Drawing Tool Property Changed

        /// <summary>
        /// Maps only dot and space changes; all other DrawingProperty values are ignored.
        /// </summary>
        internal override void DrawingToolPropertiesChanged(DrawingProperty drawingProperty)
        {
            switch (drawingProperty)
            {
                case DrawingProperty.DrawingLineDots:
                    OnPropertyChanged(() => Dots);
                    break;
                case DrawingProperty.DrawingLineSpaces:
                    OnPropertyChanged(() => Spaces);
                    break;
            }
        }

        #endregion

        #region Option Load/Save

        /// <summary>
        /// For version 1, reads Dots, Spaces and IsDashedLine in that order. Each is required, and
        /// reading stops at the first one that is missing or unparsable, returning what AddError
        /// returns. Other versions are reported as not supported, and true is returned without
        /// loading the base settings.
        /// </summary>
        protected override bool Load(XElement node)
        {
            if (node.Name != StorageDataDrawingOptionIdentifier.DrawingLineOptionViewModel.ToString())
            {
                return AddError(node.Name.ToString(), ErrorType.NodeNameNotFound);
            }
            var xAttributeVersion = node.Attribute(XAttributeNames.v.ToString());
            if (xAttributeVersion == null)
            {
                return AddError("VersionAttribute", ErrorType.NodeAttributeNotFound);
            }
            if (!int.TryParse(xAttributeVersion.Value, out var version))
            {
                return AddError("VersionAttribute", ErrorType.NodeAttributeParseError);
            }
            if (version == 1)
            {
                var xAttributeName = XAttributeNames.Dots;
                var xAttribute = node.Attribute(xAttributeName.ToString()) ?? node.Attribute(xAttributeName.ToString());
                if (xAttribute != null)
                {
                    if (!int.TryParse(xAttribute.Value, out var item))
                    {
                        return AddError(xAttributeName.ToString(), ErrorType.NodeAttributeParseError);
                    }
                    Dots = item;
                }
                else
                {
                    return AddError(xAttributeName.ToString(), ErrorType.NodeAttributeNotFound);
                }
                xAttributeName = XAttributeNames.Spaces;
                xAttribute = node.Attribute(xAttributeName.ToString()) ?? node.Attribute(xAttributeName.ToString());
                if (xAttribute != null)
                {
                    if (!int.TryParse(xAttribute.Value, out var outOfUserRange))
                    {
                        return AddError(xAttributeName.ToString(), ErrorType.NodeAttributeParseError);
                    }
                    Spaces = outOfUserRange;
                }
                else
                {
                    return AddError(xAttributeName.ToString(), ErrorType.NodeAttributeNotFound);
                }
                xAttributeName = XAttributeNames.IsDashedLine;
                xAttribute = node.Attribute(xAttributeName.ToString()) ?? node.Attribute(xAttributeName.ToString());
                if (xAttribute != null)
                {
                    if (!bool.TryParse(xAttribute.Value, out var mixed))
                    {
                        return AddError(xAttributeName.ToString(), ErrorType.NodeAttributeParseError);
                    }
                    // IsDashedLine is declared on the base class, so this assignment goes through
                    // the base class's setter.
                    IsDashedLine = mixed;
                }
                else
                {
                    return AddError(xAttributeName.ToString(), ErrorType.NodeAttributeNotFound);
                }
                // The base settings are read from the first child, where Save puts them.
                return base.Load((XElement)node.FirstNode);
            }
            else
            {
                FileReport.AddError(node.Name.LocalName, "VersionAttribute", ErrorType.NotSupported, false);
                return true;
            }
        }

        /// <summary>
        /// Only version 1 writes the option attributes. They are written in a different order from
        /// Load's, which does not matter because Load looks up each attribute by name.
        /// </summary>
        protected override XElement Save(IStorageSchema schema)
        {
            int version = schema[StorageDataDrawingOptionIdentifier.DrawingLineOptionViewModel];
            XElement xElement = new XElement(StorageDataDrawingOptionIdentifier.DrawingLineOptionViewModel.ToString());
            xElement.SetAttributeValue(XAttributeNames.v.ToString(), version.ToString(CultureInfo.InvariantCulture));
            if (version == 1)
            {
                xElement.SetAttributeValue(XAttributeNames.Dots.ToString(), Dots.ToString(CultureInfo.InvariantCulture));
                xElement.SetAttributeValue(XAttributeNames.IsDashedLine.ToString(), IsDashedLine.ToString());
                xElement.SetAttributeValue(XAttributeNames.Spaces.ToString(), Spaces.ToString(CultureInfo.InvariantCulture));
            }
            // This is added as the only child, so Load reaches it through FirstNode.
            xElement.Add(base.Save(schema));
            return xElement;
        }

        #endregion
    }
}

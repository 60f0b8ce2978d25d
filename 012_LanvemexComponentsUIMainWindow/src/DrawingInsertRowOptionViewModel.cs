/*
 * Exposes the insert-row tool's settings as bindable properties and stores them in XML. The
 * settings are the row count, insert above or below, and whether needle data and control-column
 * data are copied. Every property goes straight to the current drawing tool cast to
 * IDrawingInsertRow, and reports defaults when no such tool is attached.
 * DrawingToolPropertiesChanged turns tool-side changes into notifications, and UpdateDrawingTool
 * refreshes the direction bindings. Load and Save keep the options as attributes on one element
 * whose first child carries the base class's settings.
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
using System.Windows.Media.Imaging;
using System.Xml.Linq;

#endregion

namespace Lanvemex.Components.UI.MainWindow
{
    public class DrawingInsertRowOptionViewModel : DrawingOptionViewModelBase
    {
        /// <summary>
        /// Uses flags from DrawingOptionViewModelBase to show the insert-row option group and hide
        /// the appearance group.
        /// </summary>
        public DrawingInsertRowOptionViewModel()
        {
            IsAppearanceGroupAvailable = false;
            IsInsertRowGroupAvailable = true;
        }

        #region Option XAttribute Name Enum

        /// <summary>
        /// The ToString of each member is the XML attribute name, so member names are part of the
        /// saved format. v holds the version.
        /// </summary>
        private enum XAttributeNames
        {
            v,
            InsertCount,
            IsAbove,
            IsBelow,
            IsCopyNeedleData,
            IsCopyControlColumnsData
        }

        #endregion

        #region Option

        /// <summary>
        /// Reports 1 when no insert-row tool is attached. The setter expects a tool and raises a
        /// notification only on a real change.
        /// </summary>
        public override UInt16 InsertCount
        {
            get { return DrawingToolInsertRow?.InsertCount ?? 1; }
            set
            {
                if (DrawingToolInsertRow.InsertCount != value)
                {
                    DrawingToolInsertRow.InsertCount = value;
                    OnAutoPropertyChanged();
                }
            }
        }

        /// <summary>
        /// Without a tool, IsAbove reads true and IsBelow reads false. Setting true makes the
        /// direction Above. Setting false leaves the direction as it is, because only the true case
        /// writes to the tool. Notifications for both icons and for this property are raised on
        /// every set, even when nothing changed.
        /// </summary>
        public override bool IsAbove
        {
            get { return DrawingToolInsertRow == null || DrawingToolInsertRow.InsertDirection == InsertDirection.Above; }
            set
            {
                if (value)
                {
                    DrawingToolInsertRow.InsertDirection = InsertDirection.Above;
                }
                OnPropertyChanged(() => IsAboveIcon);
                OnPropertyChanged(() => IsBelowIcon);
                OnAutoPropertyChanged();
            }
        }

        public override BitmapSource IsAboveIcon => ImageLibrary.LoadVectorGraphic("ArrowUp16").CreateBitmap(16, 16);

        /// <summary>
        /// Mirrors IsAbove: only true writes Below to the tool. IsAbove is not notified from this
        /// setter. DrawingToolPropertiesChanged notifies both properties when it receives
        /// DrawingInsertRowInsertDirection.
        /// </summary>
        public override bool IsBelow
        {
            get { return DrawingToolInsertRow != null && DrawingToolInsertRow.InsertDirection == InsertDirection.Below; }
            set
            {
                if (value)
                {
                    DrawingToolInsertRow.InsertDirection = InsertDirection.Below;
                }
                OnPropertyChanged(() => IsAboveIcon);
                OnPropertyChanged(() => IsBelowIcon);
                OnAutoPropertyChanged();
            }
        }

        public override BitmapSource IsBelowIcon => ImageLibrary.LoadVectorGraphic("ArrowDown16").CreateBitmap(16, 16);

        /// <summary>
        /// Tests only the ControlData flag of CopyMode. The setter sets or clears that flag alone,
        /// so clearing it on NeedleData | ControlData leaves NeedleData.
        /// </summary>
        public override bool IsCopyControlColumnsData
        {
            get { return DrawingToolInsertRow != null && (DrawingToolInsertRow.CopyMode & CopyMode.ControlData) == CopyMode.ControlData; }
            set
            {
                if (IsCopyControlColumnsData != value)
                {
                    if (value)
                    {
                        DrawingToolInsertRow.CopyMode |= CopyMode.ControlData;
                    }
                    else
                    {
                        DrawingToolInsertRow.CopyMode &= ~CopyMode.ControlData;
                    }
                    OnAutoPropertyChanged();
                }
            }
        }

        /// <summary>
        /// Follows the same pattern for the NeedleData flag. Both copy properties share the tool's
        /// one CopyMode value.
        /// </summary>
        public override bool IsCopyNeedleData
        {
            get { return DrawingToolInsertRow != null && (DrawingToolInsertRow.CopyMode & CopyMode.NeedleData) == CopyMode.NeedleData; }
            set
            {
                if (IsCopyNeedleData != value)
                {
                    if (value)
                    {
                        DrawingToolInsertRow.CopyMode |= CopyMode.NeedleData;
                    }
                    else
                    {
                        DrawingToolInsertRow.CopyMode &= ~CopyMode.NeedleData;
                    }
                    OnAutoPropertyChanged();
                }
            }
        }

        #endregion

        #region Drawing Tool Property

        /// <summary>
        /// This is null when no tool is set or the tool is not an insert-row tool, and the getters
        /// allow for that.
        /// </summary>
        private IDrawingInsertRow DrawingToolInsertRow => DrawingTool as IDrawingInsertRow;

        #endregion

        #region Drawing Tool Property Changed

        /// <summary>
        /// One CopyMode change can affect both copy options, so both are notified. A direction
        /// change refreshes both direction properties.
        /// </summary>
        internal override void DrawingToolPropertiesChanged(DrawingProperty drawingProperty)
        {
            switch (drawingProperty)
            {
                case DrawingProperty.DrawingInsertRowCopyMode:
                    OnPropertyChanged(() => IsCopyNeedleData);
                    OnPropertyChanged(() => IsCopyControlColumnsData);
                    break;
                case DrawingProperty.DrawingInsertRowInsertCount:
                    OnPropertyChanged(() => InsertCount);
                    break;
                case DrawingProperty.DrawingInsertRowInsertDirection:
                    OnPropertyChanged(() => IsAbove);
                    OnPropertyChanged(() => IsBelow);
                    break;
            }
        }

        #endregion

        #region Option Serialize

        /// <summary>
        /// The option's string form is held by InterProcessData, not by this object.
        /// </summary>
        public override string OptionSerialize
        {
            get { return InterProcessData.GetDrawingInsertRowOption(); }
            set { InterProcessData.SetDrawingInsertRowOption(value); }
        }

        #endregion

        #region Option Load/Save

        /// <summary>
        /// Checks the element name and v. For version 1 it then reads InsertCount, IsAbove, IsBelow
        /// and the two copy flags in that order, stopping at the first missing or unparsable
        /// attribute with the result of AddError. The setters apply each value to the tool. Any
        /// other version is reported as not supported, and true is returned without touching the
        /// attributes or the base settings.
        /// </summary>
        protected override bool Load(XElement node)
        {
            if (node.Name != StorageDataDrawingOptionIdentifier.DrawingInsertRowOptionViewModel.ToString())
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
                var xAttributeName = XAttributeNames.InsertCount;
                var xAttribute = node.Attribute(xAttributeName.ToString()) ?? node.Attribute(xAttributeName.ToString());
                if (xAttribute != null)
                {
                    if (!ushort.TryParse(xAttribute.Value, out var item))
                    {
                        return AddError(xAttributeName.ToString(), ErrorType.NodeAttributeParseError);
                    }
                    InsertCount = item;
                }
                else
                {
                    return AddError(xAttributeName.ToString(), ErrorType.NodeAttributeNotFound);
                }
                // Setting false changes nothing, so the saved pair IsAbove False, IsBelow True
                // ends as Below, and True, False ends as Above. With both True, the later IsBelow
                // wins.
                xAttributeName = XAttributeNames.IsAbove;
                xAttribute = node.Attribute(xAttributeName.ToString()) ?? node.Attribute(xAttributeName.ToString());
                if (xAttribute != null)
                {
                    if (!bool.TryParse(xAttribute.Value, out var outOfUserRange))
                    {
                        return AddError(xAttributeName.ToString(), ErrorType.NodeAttributeParseError);
                    }
                    IsAbove = outOfUserRange;
                }
                else
                {
                    return AddError(xAttributeName.ToString(), ErrorType.NodeAttributeNotFound);
                }
                xAttributeName = XAttributeNames.IsBelow;
                xAttribute = node.Attribute(xAttributeName.ToString()) ?? node.Attribute(xAttributeName.ToString());
                if (xAttribute != null)
                {
                    if (!bool.TryParse(xAttribute.Value, out var unique))
                    {
                        return AddError(xAttributeName.ToString(), ErrorType.NodeAttributeParseError);
                    }
                    IsBelow = unique;
                }
                else
                {
                    return AddError(xAttributeName.ToString(), ErrorType.NodeAttributeNotFound);
                }
                xAttributeName = XAttributeNames.IsCopyNeedleData;
                xAttribute = node.Attribute(xAttributeName.ToString()) ?? node.Attribute(xAttributeName.ToString());
                if (xAttribute != null)
                {
                    if (!bool.TryParse(xAttribute.Value, out var copyNeedleData))
                    {
                        return AddError(xAttributeName.ToString(), ErrorType.NodeAttributeParseError);
                    }
                    IsCopyNeedleData = copyNeedleData;
                }
                else
                {
                    return AddError(xAttributeName.ToString(), ErrorType.NodeAttributeNotFound);
                }
                xAttributeName = XAttributeNames.IsCopyControlColumnsData;
                xAttribute = node.Attribute(xAttributeName.ToString()) ?? node.Attribute(xAttributeName.ToString());
                if (xAttribute != null)
                {
                    if (!bool.TryParse(xAttribute.Value, out var copyControlColumnsData))
                    {
                        return AddError(xAttributeName.ToString(), ErrorType.NodeAttributeParseError);
                    }
                    IsCopyControlColumnsData = copyControlColumnsData;
                }
                else
                {
                    return AddError(xAttributeName.ToString(), ErrorType.NodeAttributeNotFound);
                }
                // Reads the base class's settings from the first child node, where Save puts them.
                return base.Load((XElement)node.FirstNode);
            }
            else
            {
                FileReport.AddError(node.Name.LocalName, "VersionAttribute", ErrorType.NotSupported, false);
                return true;
            }
        }

        /// <summary>
        /// Writes v from the schema version and, for version 1 only, the five option attributes.
        /// Numbers use the invariant culture, and booleans are written as True or False, which Load
        /// parses back.
        /// </summary>
        protected override XElement Save(IStorageSchema schema)
        {
            int version = schema[StorageDataDrawingOptionIdentifier.DrawingInsertRowOptionViewModel];
            XElement xElement = new XElement(StorageDataDrawingOptionIdentifier.DrawingInsertRowOptionViewModel.ToString());
            xElement.SetAttributeValue(XAttributeNames.v.ToString(), version.ToString(CultureInfo.InvariantCulture));
            if (version == 1)
            {
                xElement.SetAttributeValue(XAttributeNames.InsertCount.ToString(), InsertCount.ToString(CultureInfo.InvariantCulture));
                xElement.SetAttributeValue(XAttributeNames.IsAbove.ToString(), IsAbove.ToString());
                xElement.SetAttributeValue(XAttributeNames.IsBelow.ToString(), IsBelow.ToString());
                xElement.SetAttributeValue(XAttributeNames.IsCopyNeedleData.ToString(), IsCopyNeedleData.ToString());
                xElement.SetAttributeValue(XAttributeNames.IsCopyControlColumnsData.ToString(), IsCopyControlColumnsData.ToString());
            }
            // This is added as the only child, so Load's FirstNode lookup finds it.
            xElement.Add(base.Save(schema));
            return xElement;
        }

        #endregion

        /// <summary>
        /// Re-notifies the direction and icon properties so the current tool's direction is shown,
        /// then runs the base update.
        /// </summary>
        protected override void UpdateDrawingTool()
        {
            OnPropertyChanged(() => IsAbove);
            OnPropertyChanged(() => IsBelow);
            OnPropertyChanged(() => IsAboveIcon);
            OnPropertyChanged(() => IsBelowIcon);
            base.UpdateDrawingTool();
        }
    }
}

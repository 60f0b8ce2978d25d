/*
 * Exposes the insert-needle tool's settings as bindable properties and saves them to and loads
 * them from XML. The settings are how many needles to insert, whether to insert left or right, and
 * whether needle data is copied. Each property reads and writes straight through to the current
 * drawing tool cast to IDrawingInsertNeedle, so the view model stores no option value of its own.
 * Changes made on the tool side arrive through DrawingToolPropertiesChanged and become
 * property-change notifications. Load and Save keep the options as attributes on one element whose
 * first child carries the base class's settings.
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
    public class DrawingInsertNeedleOptionViewModel : DrawingOptionViewModelBase
    {
        /// <summary>
        /// Uses flags inherited from DrawingOptionViewModelBase to show the insert-needle option
        /// group and hide the appearance group.
        /// </summary>
        public DrawingInsertNeedleOptionViewModel()
        {
            IsAppearanceGroupAvailable = false;
            IsInsertNeedleGroupAvailable = true;
        }

        #region Option XAttribute Name Enum

        /// <summary>
        /// Each member's ToString is used as an XML attribute name, so renaming a member changes
        /// the stored format and stops earlier files from loading. v holds the format version.
        /// </summary>
        private enum XAttributeNames
        {
            v,
            InsertCount,
            IsLeft,
            IsRight,
            IsCopyNeedleData
        }

        #endregion

        #region Option

        /// <summary>
        /// With no insert-needle tool attached, the getter reports 1. The setter expects a tool to
        /// be present and raises a notification only when the count actually changes.
        /// </summary>
        public override UInt16 InsertCount
        {
            get { return DrawingToolInsertNeedle?.InsertCount ?? 1; }
            set
            {
                if (DrawingToolInsertNeedle.InsertCount != value)
                {
                    DrawingToolInsertNeedle.InsertCount = value;
                    OnAutoPropertyChanged();
                }
            }
        }

        /// <summary>
        /// True only when the NeedleData flag is set in the tool's CopyMode. The setter sets or
        /// clears just that flag, so other flags are kept: clearing it on NeedleData | ControlData
        /// leaves ControlData.
        /// </summary>
        public override bool IsCopyNeedleData
        {
            get { return DrawingToolInsertNeedle != null && (DrawingToolInsertNeedle.CopyMode & CopyMode.NeedleData) == CopyMode.NeedleData; }
            set
            {
                if (IsCopyNeedleData != value)
                {
                    if (value)
                    {
                        DrawingToolInsertNeedle.CopyMode |= CopyMode.NeedleData;
                    }
                    else
                    {
                        DrawingToolInsertNeedle.CopyMode &= ~CopyMode.NeedleData;
                    }
                    OnAutoPropertyChanged();
                }
            }
        }

        /// <summary>
        /// IsLeft and IsRight are two views of one InsertDirection value, so changing one also
        /// notifies the other and both icons. Without a tool, IsLeft is false and IsRight is true.
        /// Setting false switches the direction to Right. Because of the comparison guard, setting
        /// the current value does nothing.
        /// </summary>
        public override bool IsLeft
        {
            get { return DrawingToolInsertNeedle != null && DrawingToolInsertNeedle.InsertDirection == InsertDirection.Left; }
            set
            {
                if (DrawingToolInsertNeedle.InsertDirection == InsertDirection.Left != value)
                {
                    DrawingToolInsertNeedle.InsertDirection = value ? InsertDirection.Left : InsertDirection.Right;
                    OnPropertyChanged(() => IsRight);
                    OnPropertyChanged(() => IsLeftIcon);
                    OnPropertyChanged(() => IsRightIcon);
                    OnAutoPropertyChanged();
                }
            }
        }

        /// <summary>
        /// A new 16 by 16 bitmap is built from the vector graphic on every read.
        /// </summary>
        public override BitmapSource IsLeftIcon => ImageLibrary.LoadVectorGraphic("ArrowLeft16").CreateBitmap(16, 16);

        public override bool IsRight
        {
            get { return DrawingToolInsertNeedle == null || DrawingToolInsertNeedle.InsertDirection == InsertDirection.Right; }
            set
            {
                if (DrawingToolInsertNeedle.InsertDirection == InsertDirection.Right != value)
                {
                    DrawingToolInsertNeedle.InsertDirection = value ? InsertDirection.Right : InsertDirection.Left;
                    OnPropertyChanged(() => IsLeft);
                    OnPropertyChanged(() => IsLeftIcon);
                    OnPropertyChanged(() => IsRightIcon);
                    OnAutoPropertyChanged();
                }
            }
        }

        public override BitmapSource IsRightIcon => ImageLibrary.LoadVectorGraphic("ArrowRight16").CreateBitmap(16, 16);

        #endregion

        #region Drawing Tool Property

        /// <summary>
        /// This is null when no tool is set or when the current tool does not implement
        /// IDrawingInsertNeedle, which is why the getters check for null.
        /// </summary>
        private IDrawingInsertNeedle DrawingToolInsertNeedle => DrawingTool as IDrawingInsertNeedle;

        #endregion

        #region Drawing Tool Property Changed

        /// <summary>
        /// Receives tool-side changes and maps each relevant DrawingProperty to the bound
        /// properties that depend on it. All other values are ignored.
        /// </summary>
        internal override void DrawingToolPropertiesChanged(DrawingProperty drawingProperty)
        {
            switch (drawingProperty)
            {
                case DrawingProperty.DrawingInsertNeedleCopyMode:
                    OnPropertyChanged(() => IsCopyNeedleData);
                    break;
                case DrawingProperty.DrawingInsertNeedleInsertCount:
                    OnPropertyChanged(() => InsertCount);
                    break;
                case DrawingProperty.DrawingInsertNeedleInsertDirection:
                    OnPropertyChanged(() => IsLeft);
                    OnPropertyChanged(() => IsRight);
                    break;
            }
        }

        #endregion

        #region Option Serialize

        /// <summary>
        /// Reads and writes this option's string form through InterProcessData rather than through
        /// fields of this object.
        /// </summary>
        public override string OptionSerialize
        {
            get { return InterProcessData.GetDrawingInsertNeedleOption(); }
            set { InterProcessData.SetDrawingInsertNeedleOption(value); }
        }

        #endregion

        #region Option Load/Save

        /// <summary>
        /// Checks the element name and the v attribute. For version 1 it then requires all four
        /// attributes in turn and stops at the first one that is missing or fails to parse,
        /// returning what AddError returns. Values are applied through the property setters, so
        /// they reach the tool and raise notifications. Any other version is logged as not
        /// supported, and true is returned without reading the attributes or the base settings.
        /// </summary>
        protected override bool Load(XElement node)
        {
            if (node.Name != StorageDataDrawingOptionIdentifier.DrawingInsertNeedleOptionViewModel.ToString())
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
                // IsLeft is applied before IsRight. With IsLeft True and IsRight False, the
                // IsRight setter sees Left, finds no change, and the direction stays Left.
                xAttributeName = XAttributeNames.IsLeft;
                xAttribute = node.Attribute(xAttributeName.ToString()) ?? node.Attribute(xAttributeName.ToString());
                if (xAttribute != null)
                {
                    if (!bool.TryParse(xAttribute.Value, out var outOfUserRange))
                    {
                        return AddError(xAttributeName.ToString(), ErrorType.NodeAttributeParseError);
                    }
                    IsLeft = outOfUserRange;
                }
                else
                {
                    return AddError(xAttributeName.ToString(), ErrorType.NodeAttributeNotFound);
                }
                xAttributeName = XAttributeNames.IsRight;
                xAttribute = node.Attribute(xAttributeName.ToString()) ?? node.Attribute(xAttributeName.ToString());
                if (xAttribute != null)
                {
                    if (!bool.TryParse(xAttribute.Value, out var unique))
                    {
                        return AddError(xAttributeName.ToString(), ErrorType.NodeAttributeParseError);
                    }
                    IsRight = unique;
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
                // The base class's settings are expected as the first child node, matching the
                // single child that Save adds.
                return base.Load((XElement)node.FirstNode);
            }
            else
            {
                FileReport.AddError(node.Name.LocalName, "VersionAttribute", ErrorType.NotSupported, false);
                return true;
            }
        }

        /// <summary>
        /// The version comes from the schema. Only version 1 writes the option attributes; any
        /// other version gets just v and the base child. bool.ToString writes True or False, which
        /// bool.TryParse in Load reads back.
        /// </summary>
        protected override XElement Save(IStorageSchema schema)
        {
            int version = schema[StorageDataDrawingOptionIdentifier.DrawingInsertNeedleOptionViewModel];
            XElement xElement = new XElement(StorageDataDrawingOptionIdentifier.DrawingInsertNeedleOptionViewModel.ToString());
            xElement.SetAttributeValue(XAttributeNames.v.ToString(), version.ToString(CultureInfo.InvariantCulture));
            if (version == 1)
            {
                xElement.SetAttributeValue(XAttributeNames.InsertCount.ToString(), InsertCount.ToString(CultureInfo.InvariantCulture));
                xElement.SetAttributeValue(XAttributeNames.IsLeft.ToString(), IsLeft.ToString());
                xElement.SetAttributeValue(XAttributeNames.IsRight.ToString(), IsRight.ToString());
                xElement.SetAttributeValue(XAttributeNames.IsCopyNeedleData.ToString(), IsCopyNeedleData.ToString());
            }
            // This is added as the only child, so Load finds it with FirstNode.
            xElement.Add(base.Save(schema));
            return xElement;
        }

        #endregion

        /// <summary>
        /// Re-raises the direction and icon notifications so bindings re-read them from the current
        /// tool, then lets the base class finish its update.
        /// </summary>
        protected override void UpdateDrawingTool()
        {
            OnPropertyChanged(() => IsLeft);
            OnPropertyChanged(() => IsRight);
            OnPropertyChanged(() => IsLeftIcon);
            OnPropertyChanged(() => IsRightIcon);
            base.UpdateDrawingTool();
        }
    }
}

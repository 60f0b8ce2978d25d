/*
 * Presents the multi-copy drawing tool's settings to the UI and stores them as XML. Each property
 * reads and writes through DrawingToolMultiCopy, which is the current DrawingTool cast to
 * IDrawingMultiCopy, so the view model keeps no copy of these values. Getters fall back to fixed
 * values when the tool is not a multi-copy tool. Changes made on the tool side come back through
 * DrawingToolPropertiesChanged, which raises the matching notifications. Save writes the version-1
 * attributes and then the base class element as a child, and Load reads them back in that layout
 * before passing the child to the base class.
 */
namespace Lanvemex.Components.UI.MainWindow
{
    using System;
    using System.Globalization;
    using System.Linq.Expressions;
    using System.Xml.Linq;
    using Lanvemex.Components.Business.Drawing;
    using Lanvemex.Components.Data;
    using Lanvemex.Components.Data.PatternData;
    using Lanvemex.Components.UI.Services;
    using Lanvemex.Components.UI.Views;

    public class DrawingMultiCopyOptionViewModel : DrawingOptionViewModelBase
    {
        /// <summary>
        /// Turns on the outlying and duplicating-group settings for this tool. It then builds the
        /// ribbon command whose action runs SetSelectionForBeginning and hands it to
        /// LanvemexCommands to be set up from the shared SetSelectionForBeginning entry.
        /// </summary>
        public DrawingMultiCopyOptionViewModel()
        {
            IsOutlyingSettingAvailable = true;
            IsDuplicatingGroupAvailable = true;

            SetSelectionForBeginningCommand = new ActionRibbonCommand(
                () => OnSetSelectionForBeginningCommandExecute(), null, true);
            LanvemexCommands.InitActionRibbonCommandFromLanvemexCommand(
                LanvemexCommands.SetSelectionForBeginning, SetSelectionForBeginningCommand);
        }

        /// <summary>
        /// Maps to the width of the tool's Direction and reads -1 when no multi-copy tool is
        /// active. The setter rebuilds Direction from the new width and the old height, because
        /// only whole Dimension values are assigned. It raises a notification only when the width
        /// actually changes.
        /// </summary>
        public override int HorizontalOffset
        {
            get { return DrawingToolMultiCopy != null ? DrawingToolMultiCopy.Direction.Width : -1; }
            set
            {
                if (DrawingToolMultiCopy.Direction.Width != value)
                {
                    DrawingToolMultiCopy.Direction = new Dimension<int>(
                        value, DrawingToolMultiCopy.Direction.Height);
                    OnAutoPropertyChanged(nameof(HorizontalOffset));
                }
            }
        }

        /// <summary>
        /// Looks up the active view on every read instead of caching it. It is true only while the
        /// active view is an ISymbolView that reports IsSelectedAndMouseModeNone, and any other
        /// view gives false. DrawingToolPropertiesChanged re-raises it after every tool change.
        /// </summary>
        public override bool IsEnabledSelectionForBeginning
        {
            get
            {
                var symbolView =
                    DependencyInjectionFactory.GetInstance<IApplicationService>()
                        .ViewManagerService.CurrentActiveView as ISymbolView;
                return symbolView != null && symbolView.IsSelectedAndMouseModeNone;
            }
        }

        /// <summary>
        /// Forwards to the tool's flag and reads false when no multi-copy tool is active; a
        /// notification is raised only on a real change.
        /// </summary>
        public override bool IsManualGrasperMoving
        {
            get { return DrawingToolMultiCopy != null ? DrawingToolMultiCopy.IsManualGrasperMoving : false; }
            set
            {
                if (DrawingToolMultiCopy.IsManualGrasperMoving != value)
                {
                    DrawingToolMultiCopy.IsManualGrasperMoving = value;
                    OnAutoPropertyChanged(nameof(IsManualGrasperMoving));
                }
            }
        }

        public override bool IsOutsideShapeLeft
        {
            get { return DrawingToolMultiCopy != null ? DrawingToolMultiCopy.IsOutsideShapeLeft : false; }
            set
            {
                if (DrawingToolMultiCopy.IsOutsideShapeLeft != value)
                {
                    DrawingToolMultiCopy.IsOutsideShapeLeft = value;
                    OnAutoPropertyChanged(nameof(IsOutsideShapeLeft));
                }
            }
        }

        public override bool IsOutsideShapeRight
        {
            get { return DrawingToolMultiCopy != null ? DrawingToolMultiCopy.IsOutsideShapeRight : false; }
            set
            {
                if (DrawingToolMultiCopy.IsOutsideShapeRight != value)
                {
                    DrawingToolMultiCopy.IsOutsideShapeRight = value;
                    OnAutoPropertyChanged(nameof(IsOutsideShapeRight));
                }
            }
        }

        /// <summary>
        /// Forwards to the tool and reads 0 without a multi-copy tool; the value is passed to the
        /// tool unchanged.
        /// </summary>
        public override int NumberOfCopies
        {
            get { return DrawingToolMultiCopy != null ? DrawingToolMultiCopy.NumberOfCopies : 0; }
            set
            {
                if (DrawingToolMultiCopy.NumberOfCopies != value)
                {
                    DrawingToolMultiCopy.NumberOfCopies = value;
                    OnAutoPropertyChanged(nameof(NumberOfCopies));
                }
            }
        }

        /// <summary>
        /// Reads and writes the serialized multi-copy options through InterProcessData rather than
        /// through the tool.
        /// </summary>
        public override string OptionSerialize
        {
            get { return InterProcessData.GetDrawingMultiCopyOption(); }
            set { InterProcessData.SetDrawingMultiCopyOption(value); }
        }

        /// <summary>
        /// Shows the tool's zero-based Startpoint as one-based, so a tool point of (0, 4) reads as
        /// (1, 5). Position&lt;int&gt;.Empty is returned when no multi-copy tool is active.
        /// </summary>
        public Position<int> Startpoint
        {
            get
            {
                return DrawingToolMultiCopy != null ?
                    new Position<int>(DrawingToolMultiCopy.Startpoint.X + 1, DrawingToolMultiCopy.Startpoint.Y + 1) :
                    Position<int>.Empty;
            }
            set
            {
                // Only positive coordinates are accepted. Setting (3, 2) stores (2, 1) in the
                // tool, while (0, 5) is ignored and raises no notification. Unlike the other
                // setters, this one does not compare with the current value before it assigns.
                if (value.X > 0 && value.Y > 0)
                {
                    DrawingToolMultiCopy.Startpoint = new Position<int>(
                        value.X - 1, value.Y - 1);
                    OnAutoPropertyChanged(nameof(Startpoint));
                }
            }
        }

        /// <summary>
        /// Uses the same one-based mapping for X alone and reads 0 without a multi-copy tool.
        /// </summary>
        public override int StartpointX
        {
            get { return DrawingToolMultiCopy != null ? DrawingToolMultiCopy.Startpoint.X + 1 : 0; }
            set
            {
                // Values below 1 are dropped. For a positive value the tool is updated only when
                // the zero-based X differs, but the notification is raised either way; for
                // example, setting 3 when the tool already holds 2 still notifies.
                if (value > 0)
                {
                    int temp = value - 1;
                    if (temp != DrawingToolMultiCopy.Startpoint.X)
                    {
                        DrawingToolMultiCopy.Startpoint = new Position<int>(
                            temp, DrawingToolMultiCopy.Startpoint.Y);
                    }
                    OnAutoPropertyChanged(nameof(StartpointX));
                }
            }
        }

        /// <summary>
        /// Works like StartpointX but for the Y coordinate, and keeps the tool's current X.
        /// </summary>
        public override int StartpointY
        {
            get { return DrawingToolMultiCopy != null ? DrawingToolMultiCopy.Startpoint.Y + 1 : 0; }
            set
            {
                if (value > 0)
                {
                    int temp = value - 1;
                    if (temp != DrawingToolMultiCopy.Startpoint.Y)
                    {
                        DrawingToolMultiCopy.Startpoint = new Position<int>(
                            DrawingToolMultiCopy.Startpoint.X, temp);
                    }
                    OnAutoPropertyChanged(nameof(StartpointY));
                }
            }
        }

        /// <summary>
        /// The height counterpart of HorizontalOffset: it keeps the current width and reads -1
        /// without a multi-copy tool.
        /// </summary>
        public override int VerticalOffset
        {
            get { return DrawingToolMultiCopy != null ? DrawingToolMultiCopy.Direction.Height : -1; }
            set
            {
                if (DrawingToolMultiCopy.Direction.Height != value)
                {
                    DrawingToolMultiCopy.Direction = new Dimension<int>(
                        DrawingToolMultiCopy.Direction.Width, value);
                    OnAutoPropertyChanged(nameof(VerticalOffset));
                }
            }
        }

        /// <summary>
        /// This is null whenever the current DrawingTool is not an IDrawingMultiCopy. The getters
        /// above check for that case, and the setters expect the tool to be present.
        /// </summary>
        private IDrawingMultiCopy DrawingToolMultiCopy
        {
            get { return DrawingTool as IDrawingMultiCopy; }
        }

        /// <summary>
        /// The public entry point, shared with the ribbon command, which reaches it through
        /// OnSetSelectionForBeginningCommandExecute.
        /// </summary>
        public void SetSelectionForBeginning()
        {
            OnSetSelectionForBeginningExecute();
        }

        /// <summary>
        /// Translates a tool-side DrawingProperty into notifications for every view-model property
        /// built on it. For example, a start-point change refreshes Startpoint, StartpointX and
        /// StartpointY. Values not listed fall through the switch without effect.
        /// </summary>
        internal override void DrawingToolPropertiesChanged(DrawingProperty drawingProperty)
        {
            switch (drawingProperty)
            {
                case DrawingProperty.DrawingMultiCopyStartpoint:
                    OnPropertyChanged(() => Startpoint);
                    OnPropertyChanged(() => StartpointX);
                    OnPropertyChanged(() => StartpointY);
                    break;
                case DrawingProperty.DrawingMultiCopyDirection:
                    OnPropertyChanged(() => VerticalOffset);
                    OnPropertyChanged(() => HorizontalOffset);
                    break;
                case DrawingProperty.DrawingMultiCopyNumberOfCopies:
                    OnPropertyChanged(() => NumberOfCopies);
                    break;
                case DrawingProperty.DrawingMultiCopyManualGrasperMoving:
                    OnPropertyChanged(() => IsManualGrasperMoving);
                    break;
                case DrawingProperty.DrawingMultiCopyOutsideShapeLeft:
                    OnPropertyChanged(() => IsOutsideShapeLeft);
                    break;
                case DrawingProperty.DrawingMultiCopyOutsideShapeRight:
                    OnPropertyChanged(() => IsOutsideShapeRight);
                    break;
            }

            // Raised for every change, listed or not, because this value depends on the active
            // view rather than on any one tool property.
            OnPropertyChanged(() => IsEnabledSelectionForBeginning);
        }

        /// <summary>
        /// Reads a node written by Save. The element name must match this class's identifier, and
        /// the v attribute must exist and parse as an int. Each failure returns the result of
        /// AddError.
        /// </summary>
        protected override bool Load(XElement node)
        {
            if (node.Name != StorageDataDrawingOptionIdentifier.DrawingMultiCopyOptionViewModel.ToString())
                return AddError(node.Name.ToString(), FileReport.ErrorType.WrongName);

            var version = node.Attribute(XAttributeNames.v.ToString());
            if (version == null)
                return AddError("VersionAttribute", FileReport.ErrorType.NotExistAttribute);

            int v;
            if (!int.TryParse(version.Value, out v)) return AddError("VersionAttribute", FileReport.ErrorType.ConvError);

            // Version 1 reads eight attributes in a fixed order and stops at the first one that is
            // missing or does not parse. Values read before that point stay assigned to the tool.
            // The start point goes through the one-based setters, which matches the one-based
            // values that Save writes.
            if (v == 1)
            {
                var xName = XAttributeNames.NumberOfCopies;
                var atr = node.Attribute(xName.ToString()) ??
                    node.Attribute(xName.ToString());
                if (atr != null)
                {
                    int numberOfCopies;
                    if (!int.TryParse(atr.Value, out numberOfCopies))
                        return AddError(xName.ToString(), FileReport.ErrorType.ConvError);
                    NumberOfCopies = numberOfCopies;
                }
                else
                {
                    return AddError(xName.ToString(), FileReport.ErrorType.NotExistAttribute);
                }

                xName = XAttributeNames.StartpointX;
                atr = node.Attribute(xName.ToString()) ??
                    node.Attribute(xName.ToString());
                if (atr != null)
                {
                    int startpointX;
                    if (!int.TryParse(atr.Value, out startpointX))
                        return AddError(xName.ToString(), FileReport.ErrorType.ConvError);
                    StartpointX = startpointX;
                }
                else
                {
                    return AddError(xName.ToString(), FileReport.ErrorType.NotExistAttribute);
                }

                xName = XAttributeNames.StartpointY;
                atr = node.Attribute(xName.ToString()) ??
                    node.Attribute(xName.ToString());
                if (atr != null)
                {
                    int startpointY;
                    if (!int.TryParse(atr.Value, out startpointY))
                        return AddError(xName.ToString(), FileReport.ErrorType.ConvError);
                    StartpointY = startpointY;
                }
                else
                {
                    return AddError(xName.ToString(), FileReport.ErrorType.NotExistAttribute);
                }

                xName = XAttributeNames.HorizontalOffset;
                atr = node.Attribute(xName.ToString()) ??
                    node.Attribute(xName.ToString());
                if (atr != null)
                {
                    int horizontalOffset;
                    if (!int.TryParse(atr.Value, out horizontalOffset))
                        return AddError(xName.ToString(), FileReport.ErrorType.ConvError);
                    HorizontalOffset = horizontalOffset;
                }
                else
                {
                    return AddError(xName.ToString(), FileReport.ErrorType.NotExistAttribute);
                }

                xName = XAttributeNames.VerticalOffset;
                atr = node.Attribute(xName.ToString()) ??
                    node.Attribute(xName.ToString());
                if (atr != null)
                {
                    int verticalOffset;
                    if (!int.TryParse(atr.Value, out verticalOffset))
                        return AddError(xName.ToString(), FileReport.ErrorType.ConvError);
                    VerticalOffset = verticalOffset;
                }
                else
                {
                    return AddError(xName.ToString(), FileReport.ErrorType.NotExistAttribute);
                }

                xName = XAttributeNames.IsManualGrasperMoving;
                atr = node.Attribute(xName.ToString()) ??
                    node.Attribute(xName.ToString());
                if (atr != null)
                {
                    bool isManualGrasperMoving;
                    if (!bool.TryParse(atr.Value, out isManualGrasperMoving))
                        return AddError(xName.ToString(), FileReport.ErrorType.ConvError);
                    IsManualGrasperMoving = isManualGrasperMoving;
                }
                else
                {
                    return AddError(xName.ToString(), FileReport.ErrorType.NotExistAttribute);
                }

                xName = XAttributeNames.IsOutsideShapeLeft;
                atr = node.Attribute(xName.ToString()) ??
                    node.Attribute(xName.ToString());
                if (atr != null)
                {
                    bool isOutsideShapeLeft;
                    if (!bool.TryParse(atr.Value, out isOutsideShapeLeft))
                        return AddError(xName.ToString(), FileReport.ErrorType.ConvError);
                    IsOutsideShapeLeft = isOutsideShapeLeft;
                }
                else
                {
                    return AddError(xName.ToString(), FileReport.ErrorType.NotExistAttribute);
                }

                xName = XAttributeNames.IsOutsideShapeRight;
                atr = node.Attribute(xName.ToString()) ??
                    node.Attribute(xName.ToString());
                if (atr != null)
                {
                    bool isOutsideShapeRight;
                    if (!bool.TryParse(atr.Value, out isOutsideShapeRight))
                        return AddError(xName.ToString(), FileReport.ErrorType.ConvError);
                    IsOutsideShapeRight = isOutsideShapeRight;
                }
                else
                {
                    return AddError(xName.ToString(), FileReport.ErrorType.NotExistAttribute);
                }

                // The base class data is expected as the first child node, which is where Save
                // puts it. If the first node is not an element, the cast fails.
                return base.Load((XElement)node.FirstNode);
            }

            // Any other version is only recorded as outdated. True is returned without applying
            // any attribute or loading the base data.
            FileReport.AddError(node.Name.LocalName, "VersionAttribute", FileReport.ErrorType.OutdatedVersion, false);
            return true;
        }

        /// <summary>
        /// The version comes from the schema. Attributes are written only for version 1, but the
        /// base class element is appended as a child for every version. Booleans use bool.ToString,
        /// which gives True or False, and bool.TryParse in Load accepts both.
        /// </summary>
        protected override XElement Save(IStorageSchema schema)
        {
            int version = schema[StorageDataDrawingOptionIdentifier.DrawingMultiCopyOptionViewModel];
            XElement node = new XElement(StorageDataDrawingOptionIdentifier.DrawingMultiCopyOptionViewModel.ToString());
            node.SetAttributeValue(XAttributeNames.v.ToString(),
                version.ToString(CultureInfo.InvariantCulture));

            if (version == 1)
            {
                node.SetAttributeValue(XAttributeNames.StartpointX.ToString(),
                    StartpointX.ToString(CultureInfo.InvariantCulture));
                node.SetAttributeValue(XAttributeNames.StartpointY.ToString(),
                    StartpointY.ToString(CultureInfo.InvariantCulture));
                node.SetAttributeValue(XAttributeNames.HorizontalOffset.ToString(),
                    HorizontalOffset.ToString(CultureInfo.InvariantCulture));
                node.SetAttributeValue(XAttributeNames.VerticalOffset.ToString(),
                    VerticalOffset.ToString(CultureInfo.InvariantCulture));
                node.SetAttributeValue(XAttributeNames.NumberOfCopies.ToString(),
                    NumberOfCopies.ToString(CultureInfo.InvariantCulture));
                node.SetAttributeValue(XAttributeNames.IsManualGrasperMoving.ToString(),
                    IsManualGrasperMoving.ToString());
                node.SetAttributeValue(XAttributeNames.IsOutsideShapeLeft.ToString(),
                    IsOutsideShapeLeft.ToString());
                node.SetAttributeValue(XAttributeNames.IsOutsideShapeRight.ToString(),
                    IsOutsideShapeRight.ToString());
            }

            node.Add(base.Save(schema));
            return node;
        }

        private void OnSetSelectionForBeginningCommandExecute()
        {
            SetSelectionForBeginning();
        }

        /// <summary>
        /// Resets the start point to (1, 1), which is the tool's (0, 0). After that, the active
        /// symbol view, if there is one, copies first and then sets the selection as the multi-copy
        /// beginning. Without a symbol view, only the reset happens.
        /// </summary>
        private void OnSetSelectionForBeginningExecute()
        {
            Startpoint = new Position<int>(1, 1);

            var symbolView =
                DependencyInjectionFactory.GetInstance<IApplicationService>()
                    .ViewManagerService.CurrentActiveView as ISymbolView;
            if (symbolView != null)
            {
                symbolView.Copy();
                symbolView.MultiCopy_SetSelectionForBeginning();
            }
        }

        /// <summary>
        /// Member names are used directly as XML attribute names through ToString. Renaming a
        /// member therefore changes the stored format, and existing files can no longer be read.
        /// </summary>
        private enum XAttributeNames
        {
            v,
            StartpointX,
            StartpointY,
            HorizontalOffset,
            VerticalOffset,
            NumberOfCopies,
            IsManualGrasperMoving,
            IsOutsideShapeLeft,
            IsOutsideShapeRight,
        }
    }
}

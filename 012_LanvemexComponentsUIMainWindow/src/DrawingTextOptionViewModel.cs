/*
 * Binds a text drawing tool's settings (text, font, bold/italic, alignment, aspect ratio, width
 * doubling) to properties the UI can read and set, writing every change straight onto the current
 * tool when it is a text tool. Setters push values into the tool and raise notifications.
 * DrawingToolPropertiesChanged works the other way, turning tool-side changes into notifications
 * for the properties that depend on them. Save writes a versioned XML element with the base class
 * output nested as its child, and Load reads the same shape back, applying each attribute through
 * the property setters before handing the child to the base class.
 */
using Lanvemex.Components.Business.Drawing;
using Lanvemex.Components.Data.PatternData;
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Media;
using static Lanvemex.Components.Data.PatternData.FileReport;
using static Lanvemex.Components.UI.MainWindow.StorageDataDrawingOptionIdentifier;
using static Lanvemex.Components.UI.MainWindow.DrawingRasterOptionsViewModel;
using static Lanvemex.Components.UI.LanvemexCommands;

namespace Lanvemex.Components.UI.MainWindow
{
    /// <summary>
    /// View model for the text tool, layered on the raster options view model; all state lives on
    /// the tool, so with no text tool active the getters return fixed defaults.
    /// </summary>
    public class DrawingTextOptionViewModel : DrawingRasterOptionsViewModel
    {
        #region Constructor

        /// <summary>
        /// Turns on the text, row/column and user-defined option groups and builds the bold, italic
        /// and alignment commands; each command only flips or sets a property below.
        /// </summary>
        public DrawingTextOptionViewModel()
        {
            IsTextGroupAvailable = true;
            IsDrawingRowOrColumnAvailable = true;
            IsUserDefinedDrawingAvailable = true;

            // Bold and italic are plain ActionCommands held in readonly fields and exposed through
            // the SetBoldCommand and SetItalicCommand overrides.
            setBoldCommand = new ActionCommand(OnSetBoldCommandExecute);
            setItalicCommand = new ActionCommand(OnSetItalicCommandExecute);

            // Text alignment centralized command
            SetLeftTextAlignmentToolOptionCommand =
                new ActionRibbonCommand(OnSetLeftTextAlignmentToolOptionCommandExecute);
            // Each alignment ribbon command is passed with its matching LanvemexCommands entry to
            // InitActionRibbonCommandFromLanvemexCommand.
            InitActionRibbonCommandFromLanvemexCommand(SetLeftTextAlignment_ToolOption,
                                                  SetLeftTextAlignmentToolOptionCommand);

            SetLeftTextAlignmentToolOptionCommand =
                new ActionRibbonCommand(OnSetLeftTextAlignmentToolOptionCommandExecute);
            InitActionRibbonCommandFromLanvemexCommand(SetLeftTextAlignment_ToolOption,
                                                  SetLeftTextAlignmentToolOptionCommand);

            SetCenterTextAlignmentToolOptionCommand =
                new ActionRibbonCommand(OnSetCenterTextAlignmentToolOptionCommandExecute);
            InitActionRibbonCommandFromLanvemexCommand(SetCenterTextAlignment_ToolOption,
                                                  SetCenterTextAlignmentToolOptionCommand);

            SetRightTextAlignmentToolOptionCommand =
                new ActionRibbonCommand(OnSetRightTextAlignmentToolOptionCommandExecute);
            InitActionRibbonCommandFromLanvemexCommand(SetRightTextAlignment_ToolOption,
                                                  SetRightTextAlignmentToolOptionCommand);
        }

        #endregion

        #region Properties

        /// <summary>
        /// Reads false and ignores writes when no text tool is active; notifies only on a real
        /// change, so setting the same value twice raises nothing.
        /// </summary>
        public override bool DoublingWidth
        {
            get { return DrawingToolText is not null && DrawingToolText.IsDoublingWidth; }
            set
            {
                if (DrawingToolText is not null && DrawingToolText.IsDoublingWidth != value)
                {
                    DrawingToolText.IsDoublingWidth = value;
                    OnAutoPropertyChanged(nameof(DoublingWidth));
                }
            }
        }

        /// <summary>
        /// Read-only source for the three IsAlignment flags and for Save; defaults to Left when no
        /// text tool is active, so a saved file without a text tool records Left.
        /// </summary>
        public TextAlignment HorizontalTextAlignment
        {
            get
            {
                if (DrawingToolText is null)
                    return TextAlignment.Left;

                return DrawingToolText.HorizontalTextAlignment;
            }
        }

        /// <summary>
        /// A null tool and a null or empty tool text both read as an empty string, so bindings
        /// never receive null.
        /// </summary>
        public override string InputText
        {
            get
            {
                if (DrawingToolText is not null && !string.IsNullOrEmpty(DrawingToolText.Text))
                {
                    return DrawingToolText.Text;
                }
                else
                {
                    return string.Empty;
                }
            }
            set
            {
                if (DrawingToolText is not null)
                {
                    DrawingToolText.Text = value;
                    OnAutoPropertyChanged(nameof(InputText));
                }
            }
        }

        /// <summary>
        /// Setting true writes Center and then clears the other two flags. Their setters, given
        /// false, skip the assignment and only notify, so the chain ends after one level. Setting
        /// false alone leaves the alignment as it is, because all three flags come from a single
        /// HorizontalTextAlignment value.
        /// </summary>
        public override bool IsAlignmentCenter
        {
            get
            {
                return DrawingToolText is not null &&
                       DrawingToolText.HorizontalTextAlignment == TextAlignment.Center;
            }
            set
            {
                if (value)
                {
                    DrawingToolText.HorizontalTextAlignment = TextAlignment.Center;
                    IsAlignmentLeft = false;
                    IsAlignmentRight = false;
                }
                OnAutoPropertyChanged(nameof(IsAlignmentCenter));
            }
        }

        /// <summary>
        /// Same pattern as IsAlignmentCenter. For example, with the tool at Right, setting this
        /// true writes Left, and the two false assignments only refresh Center and Right.
        /// </summary>
        public override bool IsAlignmentLeft
        {
            get
            {
                return DrawingToolText is not null &&
                       DrawingToolText.HorizontalTextAlignment == TextAlignment.Left;
            }
            set
            {
                if (value)
                {
                    DrawingToolText.HorizontalTextAlignment = TextAlignment.Left;
                    IsAlignmentCenter = false;
                    IsAlignmentRight = false;
                }
                OnAutoPropertyChanged(nameof(IsAlignmentLeft));
            }
        }

        /// <summary>
        /// Same pattern as IsAlignmentCenter, with Right as the written value.
        /// </summary>
        public override bool IsAlignmentRight
        {
            get
            {
                return DrawingToolText is not null &&
                       DrawingToolText.HorizontalTextAlignment == TextAlignment.Right;
            }
            set
            {
                if (value)
                {
                    DrawingToolText.HorizontalTextAlignment = TextAlignment.Right;
                    IsAlignmentLeft = false;
                    IsAlignmentCenter = false;
                }
                OnAutoPropertyChanged(nameof(IsAlignmentRight));
            }
        }

        /// <summary>
        /// Mirrors DoublingWidth. Reads false without a text tool and notifies only when the stored
        /// flag actually changes.
        /// </summary>
        public override bool IsAspectRatioKeeped
        {
            get { return DrawingToolText is not null && DrawingToolText.IsKeepAspectRatio; }
            set
            {
                if (DrawingToolText is not null && DrawingToolText.IsKeepAspectRatio != value)
                {
                    DrawingToolText.IsKeepAspectRatio = value;
                    OnAutoPropertyChanged(nameof(IsAspectRatioKeeped));
                }
            }
        }

        /// <summary>
        /// Derived entirely from the typeface weight. Setting it replaces the weight with Bold or
        /// Normal through SelectedFontWeight, which rebuilds the typeface and keeps the current
        /// family and style.
        /// </summary>
        public override bool IsBold
        {
            get { return SelectedFontWeight == FontWeights.Bold; }
            set
            {
                SelectedFontWeight = value ? FontWeights.Bold : FontWeights.Normal;
                OnAutoPropertyChanged(nameof(IsBold));
            }
        }

        /// <summary>
        /// Derived from the typeface style. Setting false yields Normal rather than restoring any
        /// earlier non-italic style, such as Oblique.
        /// </summary>
        public override bool IsItalic
        {
            get { return SelectedFontStyle == FontStyles.Italic; }
            set
            {
                SelectedFontStyle = value ? FontStyles.Italic : FontStyles.Normal;
                OnAutoPropertyChanged(nameof(IsItalic));
            }
        }

        /// <summary>
        /// Does not touch the drawing tool at all; reads and writes go straight to
        /// InterProcessData's text option string.
        /// </summary>
        public override string OptionSerialize
        {
            get { return InterProcessData.GetDrawingTextOption(); }
            set { InterProcessData.SetDrawingTextOption(value); }
        }

        /// <summary>
        /// Family comes from FontSpecification.Font, while style and weight come from FontTypeFace.
        /// The setter updates both so the two sources agree. Without a text tool it reads as a new
        /// Arial FontFamily.
        /// </summary>
        public override FontFamily SelectedFontFamily
        {
            get
            {
                if (DrawingToolText is not null)
                {
                    return DrawingToolText.FontSpecification.Font;
                }
                else
                {
                    return new FontFamily("Arial");
                }
            }
            set
            {
                if (DrawingToolText is not null)
                {
                    DrawingToolText.FontSpecification.Font = value;
                    // The typeface is rebuilt from the current style and weight, with the stretch
                    // fixed at Normal.
                    DrawingToolText.FontTypeFace = new Typeface(value,
                                                                SelectedFontStyle,
                                                                SelectedFontWeight,
                                                                FontStretches.Normal);
                }
                OnAutoPropertyChanged(nameof(SelectedFontFamily));
            }
        }

        /// <summary>
        /// Normal is returned when either the tool or its typeface is missing.
        /// </summary>
        public override FontStyle SelectedFontStyle
        {
            get
            {
                if (DrawingToolText is not null && DrawingToolText.FontTypeFace is not null)
                {
                    return DrawingToolText.FontTypeFace.Style;
                }
                else
                {
                    return FontStyles.Normal;
                }
            }

            set
            {
                // Rebuilds the typeface from the current family and weight plus the new style. For
                // example, Arial/Normal/Bold with value Italic becomes Arial/Italic/Bold, which
                // keeps bold intact when IsItalic is toggled.
                DrawingToolText.FontTypeFace = new Typeface(SelectedFontFamily,
                                                            value,
                                                            SelectedFontWeight,
                                                            FontStretches.Normal);
                OnAutoPropertyChanged(nameof(SelectedFontStyle));
            }
        }

        public override FontWeight SelectedFontWeight
        {
            // The null-conditional chain returns Normal when either the tool or its typeface is
            // missing.
            get { return DrawingToolText?.FontTypeFace?.Weight ?? FontWeights.Normal; }
            set
            {
                // Keeps the current family and style and swaps only the weight, again with the
                // stretch fixed at Normal.
                DrawingToolText.FontTypeFace = new Typeface(SelectedFontFamily,
                                                            SelectedFontStyle,
                                                            value,
                                                            FontStretches.Normal);
                OnAutoPropertyChanged(nameof(SelectedFontWeight));
            }
        }

        public override ActionCommand SetBoldCommand => setBoldCommand;

        public override ActionCommand SetItalicCommand => setItalicCommand;

        #endregion

        #region Private properties

        /// <summary>
        /// Null whenever the active DrawingTool does not implement IDrawingText; every property
        /// above checks for this case or reads through it.
        /// </summary>
        IDrawingText DrawingToolText => DrawingTool as IDrawingText;

        #endregion

        #region Private methods

        /// <summary>
        /// Toggle: reads the current weight-derived flag and writes its inverse.
        /// </summary>
        private void OnSetBoldCommandExecute()
        {
            IsBold = !IsBold;
        }

        /// <summary>
        /// The three alignment handlers only set their flag true, and the setter clears the other
        /// two.
        /// </summary>
        private void OnSetCenterTextAlignmentToolOptionCommandExecute()
        {
            IsAlignmentCenter = true;
        }

        private void OnSetItalicCommandExecute()
        {
            IsItalic = !IsItalic;
        }

        private void OnSetLeftTextAlignmentToolOptionCommandExecute()
        {
            IsAlignmentLeft = true;
        }

        private void OnSetRightTextAlignmentToolOptionCommandExecute()
        {
            IsAlignmentRight = true;
        }

        #endregion

        #region Internal methods

        /// <summary>
        /// Maps each tool-side property change to the view-model notifications that depend on it,
        /// then always forwards to the base class so inherited options are refreshed too.
        /// </summary>
        internal override void DrawingToolPropertiesChanged(DrawingProperty drawingProperty)
        {
            switch (drawingProperty)
            {
                case DrawingProperty.DrawingRasterKeGap:
                    // Both gap properties are raised for the single gap change.
                    OnPropertyChanged(() => GapX);
                    OnPropertyChanged(() => GapY);
                    break;
                case DrawingProperty.DrawingTextText:
                    OnPropertyChanged(() => InputText);
                    break;
                case DrawingProperty.DrawingTextIsKeepAspectRatio:
                    OnPropertyChanged(() => IsAspectRatioKeeped);
                    break;
                case DrawingProperty.DrawingTextIsDoublingWidth:
                    OnPropertyChanged(() => DoublingWidth);
                    break;
                // An alignment change affects four derived properties, so all of them are raised
                // together.
                case DrawingProperty.DrawingTextHorizontalTextAlignment:
                    OnPropertyChanged(() => HorizontalTextAlignment);
                    OnPropertyChanged(() => IsAlignmentLeft);
                    OnPropertyChanged(() => IsAlignmentCenter);
                    OnPropertyChanged(() => IsAlignmentRight);
                    break;
                // Typeface and font-specification changes share one branch because IsBold and
                // IsItalic derive from the typeface, while the family derives from the
                // specification.
                case DrawingProperty.DrawingTextFontTypeFace:
                case DrawingProperty.DrawingTextFontSpecification:
                    OnPropertyChanged(() => SelectedFontFamily);
                    OnPropertyChanged(() => IsBold);
                    OnPropertyChanged(() => IsItalic);
                    OnPropertyChanged(() => SelectedFontWeight);
                    OnPropertyChanged(() => SelectedFontStyle);
                    break;
                // These properties need no text-specific notification here and fall through to the
                // base call below.
                case DrawingProperty.IsStroke:
                case DrawingProperty.SerrationFactor:
                case DrawingProperty.DrawingTextScaleX:
                case DrawingProperty.DrawingTextScaleY:
                case DrawingProperty.AutomaticRotation:
                case DrawingProperty.ManualRotation:
                case DrawingProperty.SvgDefaultFillType:
                case DrawingProperty.SvgFillTypeTagName:
                case DrawingProperty.SvgBaseShpFile:
                case DrawingProperty.AutomaticCutSequence:
                case DrawingProperty.MaterialThickness:
                case DrawingProperty.MaterialSpeedModifier:
                default:
                    break;
            }

            base.DrawingToolPropertiesChanged(drawingProperty);
        }

        #endregion

        #region Protected methods

        /// <summary>
        /// Returns false at the first fatal problem, leaving earlier attributes already applied.
        /// Attributes are applied in a fixed order (aspect ratio, width doubling, bold, italic,
        /// alignment), then the first child element goes to base.Load.
        /// </summary>
        protected override bool Load(System.Xml.Linq.XElement node)
        {
            #region versioning

            const int formatVersion = 1;

            // The element name must equal the identifier's enum text that Save uses; otherwise an
            // UnkownNode error is reported and loading stops.
            if (node.Name != StorageDataDrawingOptionIdentifier.DrawingTextOptionViewModel.ToString())
            {
                FileReport.AddError(node.Name.LocalName,
                                    node.Name.ToString(),
                                    ErrorType.UnkownNode,
                                    true);
                return false;
            }

            // The version lives in the attribute named by XAttributeNames.v, written by Save with
            // the invariant culture.
            var xaVersion = node.Attribute(XAttributeNames.v.ToString());

            if (xaVersion is null)
            {
                FileReport.AddError(node.Name.LocalName,
                                    "VersionAttribute",
                                    ErrorType.AbsentAttribute,
                                    true);
                return false;
            }

            if (!int.TryParse(xaVersion.Value,
                              out int version))
            {
                FileReport.AddError(node.Name.LocalName,
                                    "VersionAttribute",
                                    ErrorType.UnparsableData,
                                    true);
                return false;
            }

            // Only version 1 is read. Any other number is reported as BadVersionNumber with false
            // as the last argument, and Load still returns true without reading attributes or the
            // base child.
            switch (version)
            {
                case formatVersion:
                    {
                        XAttributeNames attribute = XAttributeNames.KeepAspectRatio;
                        var xa = (node.Attribute(attribute.ToString()) ?? node.Attribute(attribute.ToString()));

                        // A missing or unparsable attribute returns the result of AddError
                        // immediately. bool.TryParse ignores case, so the "True"/"False" text from
                        // Save reads back.
                        if (xa is not null)
                        {
                            if (!bool.TryParse(xa.Value,
                                              out bool value))
                            {
                                return AddError(attribute.ToString(),
                                                ErrorType.UnparsableData);
                            }
                            // Applied through the property setter, so with no text tool active the
                            // value is silently dropped.
                            IsAspectRatioKeeped = value;
                        }
                        else
                        {
                            return AddError(attribute.ToString(),
                                            ErrorType.AbsentAttribute);
                        }
                        attribute = XAttributeNames.DoublingWidth;
                        xa = (node.Attribute(attribute.ToString()) ?? node.Attribute(attribute.ToString()));

                        if (xa is not null)
                        {
                            if (!bool.TryParse(xa.Value,
                                              out bool value))
                            {
                                return AddError(attribute.ToString(),
                                                ErrorType.UnparsableData);
                            }
                            DoublingWidth = value;
                        }
                        else
                        {
                            return AddError(attribute.ToString(),
                                            ErrorType.AbsentAttribute);
                        }
                        attribute = XAttributeNames.IsBold;
                        xa = (node.Attribute(attribute.ToString()) ?? node.Attribute(attribute.ToString()));

                        if (xa is not null)
                        {
                            if (!bool.TryParse(xa.Value,
                                              out bool value))
                            {
                                return AddError(attribute.ToString(),
                                                ErrorType.UnparsableData);
                            }
                            // Bold is set before italic, and each setter rebuilds the typeface
                            // from the other's current value, so both survive.
                            IsBold = value;
                        }
                        else
                        {
                            return AddError(attribute.ToString(),
                                            ErrorType.AbsentAttribute);
                        }
                        attribute = XAttributeNames.IsItalic;
                        xa = (node.Attribute(attribute.ToString()) ?? node.Attribute(attribute.ToString()));

                        if (xa is not null)
                        {
                            if (!bool.TryParse(xa.Value,
                                              out bool value))
                            {
                                return AddError(attribute.ToString(),
                                                ErrorType.UnparsableData);
                            }
                            IsItalic = value;
                        }
                        else
                        {
                            return AddError(attribute.ToString(),
                                            ErrorType.AbsentAttribute);
                        }
                        // Alignment is read last, so a missing alignment attribute fails the load
                        // after the boolean flags have already been applied.
                        attribute = XAttributeNames.HorizontalTextAlignment;
                        xa = (node.Attribute(attribute.ToString()) ?? node.Attribute(attribute.ToString()));

                        if (xa is not null)
                        {
                            // Enum.TryParse also accepts numeric text. A number outside the
                            // defined names parses successfully but lands in the default case
                            // below.
                            if (!Enum.TryParse(xa.Value,
                                              out TextAlignment value))
                            {
                                return AddError(attribute.ToString(),
                                                ErrorType.UnparsableData);

                            }
                            else
                            {
                                switch (value)
                                {
                                    // Justify and any undefined value leave the current alignment
                                    // unchanged instead of failing the load.
                                    case TextAlignment.Justify:
                                        break;
                                    case TextAlignment.Left:
                                        IsAlignmentLeft = true;
                                        break;
                                    case TextAlignment.Right:
                                        IsAlignmentRight = true;
                                        break;
                                    case TextAlignment.Center:
                                        IsAlignmentCenter = true;
                                        break;
                                    default:
                                        break;
                                }
                            }
                        }
                        else
                        {
                            return AddError(attribute.ToString(),
                                            ErrorType.AbsentAttribute);
                        }
                        // Save nests the base element as the only child, so FirstNode is expected
                        // to be that element. A non-element first node casts to null before
                        // reaching base.Load.
                        return base.Load(node.FirstNode as System.Xml.Linq.XElement);
                    }
                default:
                    FileReport.AddError(node.Name.LocalName,
                                        "VersionAttribute",
                                        ErrorType.BadVersionNumber,
                                        false);
                    break;
            }
            return true;
            #endregion
        }

        /// <summary>
        /// Builds the element named after the identifier, tags it with the schema's version for
        /// this view model, adds version-specific attributes, and appends the base class element as
        /// a child for Load to find via FirstNode.
        /// </summary>
        protected override System.Xml.Linq.XElement Save(IStorageSchema schema)
        {
            /// Main Node
            int formatVersion = schema[StorageDataDrawingOptionIdentifier.DrawingTextOptionViewModel];
            System.Xml.Linq.XElement xe = new(StorageDataDrawingOptionIdentifier.DrawingTextOptionViewModel.ToString());
            // The invariant culture keeps the version digits independent of the user's locale,
            // matching int.TryParse on load.
            xe.SetAttributeValue(XAttributeNames.v.ToString(), formatVersion.ToString(CultureInfo.InvariantCulture));

            // Only version 1 defines attributes. Any other version writes just the version
            // attribute and the base child, and Load would then report it as a bad version.
            switch (formatVersion)
            {
                case 1:
                    {
                        /// Attribute IsAspectRatioKeeped
                        xe.SetAttributeValue(XAttributeNames.KeepAspectRatio.ToString(), IsAspectRatioKeeped.ToString());
                        /// Attribute DoublingWidth
                        xe.SetAttributeValue(XAttributeNames.DoublingWidth.ToString(), DoublingWidth.ToString());
                        /// Attribute HorizontalTextAlignment
                        xe.SetAttributeValue(XAttributeNames.HorizontalTextAlignment.ToString(), HorizontalTextAlignment.ToString());
                        /// Attribute IsBold
                        xe.SetAttributeValue(XAttributeNames.IsBold.ToString(), IsBold.ToString());
                        /// Attribute IsItalic
                        xe.SetAttributeValue(XAttributeNames.IsItalic.ToString(), IsItalic.ToString());
                        break;
                    }
                default:
                    break;
            }
            // Must come after the attributes so the base element is the first child node that Load
            // reads.
            xe.Add(base.Save(schema));
            return xe;
        }

        #endregion

        #region Fields

        /// <summary>
        /// Each member's name is the literal XML attribute name via ToString, so renaming a member
        /// changes the file format. Members after v belong to version 1.
        /// </summary>
        private enum XAttributeNames
        {
            v,
            /// AttributesForVersion
            /// 1
            KeepAspectRatio,
            DoublingWidth,
            HorizontalTextAlignment,
            IsBold,
            IsItalic
        }

        /// <summary>
        /// Created once in the constructor and exposed through the SetBoldCommand and
        /// SetItalicCommand overrides.
        /// </summary>
        private readonly ActionCommand setBoldCommand;
        private readonly ActionCommand setItalicCommand;

        #endregion
    }
}

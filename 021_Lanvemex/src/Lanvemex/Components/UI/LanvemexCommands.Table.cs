/*
 * Builds seventeen static CommandTranslationReference entries for the table editor. Each one pairs
 * the Visio_Wissen help symbol and its explanation message with exactly one ribbon command
 * obtained from GetRegisteredCommand. Every getter passes a numeric key and a factory delegate to
 * GetRegisteredTranslation. The delegate creates the reference, sets icons and message ids on it
 * and on the command, attaches the command with AddRelatedCommand, and returns the reference.
 * Twelve entries gate their command on FormMain state, and icons come from pack URIs,
 * SetIconResources, or, for one command, RetrieveResourceBitmapSource.
 */
using System.Windows;
using System.Windows.Media;
using ActiproSoftware.Windows.Controls.Ribbon.Input;
using Lanvemex.Translation;

namespace Lanvemex.Components.UI
{
    public partial class LanvemexCommands
    {
        /// <summary>
        /// Help entry for the TableTemplateCreate command. The key 134225983 is one of seventeen
        /// distinct keys in this file, which rise in declaration order. Copying a block without
        /// changing its key would give two properties the same key.
        /// </summary>
        public static CommandTranslationReference ShowTableYCI
        {
            get
            {
                // The getter passes a delegate rather than a built object. So nothing inside it
                // runs until GetRegisteredTranslation invokes it, and the property itself only
                // forwards that method's result.
                return GetRegisteredTranslation(134225983, delegate
                {
                    // A fresh reference is created on each run of the delegate. It receives the
                    // help symbol, the help message, the icon paths and finally the related
                    // command.
                    CommandTranslationReference result2 = new CommandTranslationReference();
                    result2.Symbol = TranslationCommandIds.Visio_Wissen;
                    result2.ShortHelpMessageId = TranslationCommandIds.Visio_WissenErklaerung;
                    // These are absolute pack URIs into the Lanvemex assembly's Assets folder.
                    // Entries that call SetIconResources pass relative asset paths instead.
                    result2.IconPath = "pack://application:,,,/Lanvemex;component/Assets/QuestionMark.png";
                    result2.IconHotTrackPath = "pack://application:,,,/Lanvemex;component/Assets/QuestionMark-Hot.png";
                    // The command is looked up by a CommandIdentity built from
                    // FormMain.CommandName.TableTemplateCreate, with LanvemexCommands as the owner
                    // type. The settings below change the object that call returns.
                    ActiproSoftware.Windows.Controls.Ribbon.Input.RibbonCommand command = GetRegisteredCommand(new CommandIdentity(FormMain.CommandName.TableTemplateCreate), typeof(LanvemexCommands));
                    // All three conditions must hold for the command to be visible. Because &&
                    // short-circuits, EditorState is never read when FormMain.Instance is null, so
                    // that case yields false instead of throwing. For example, with an instance,
                    // the flag true and EditorState other than TableEdit, IsVisible is false while
                    // IsEnabled on the next line is true.
                    command.IsVisible = FormMain.Instance != null && FormMain.ShowStitchCalculatorVersion1 && FormMain.Instance.EditorState == EditorState.TableEdit;
                    // Enabling omits the editor-state test, so the command can be enabled while
                    // hidden. Both flags are plain assignments evaluated when the delegate runs,
                    // not bindings, so later changes to FormMain state are not picked up here.
                    command.IsEnabled = FormMain.Instance != null && FormMain.ShowStitchCalculatorVersion1;
                    command.TextMessageId = TranslationCommandIds.Visio_TableUpperJ;
                    command.ShortHelpMessageId = TranslationCommandIds.Visio_TableOtherJ;
                    // The command is attached only after its text, help and state are set. The
                    // reference returned is the value GetRegisteredTranslation receives from the
                    // delegate.
                    result2.AddRelatedCommand(command);
                    return result2;
                });
            }
        }

        /// <summary>
        /// Same construction as ShowTableYCI, but for the TableTemplateDelete command, with the
        /// UpperD and OtherD message ids and its own key.
        /// </summary>
        public static CommandTranslationReference ShowTableYDI
        {
            get
            {
                return GetRegisteredTranslation(134246462, delegate
                {
                    CommandTranslationReference result2 = new CommandTranslationReference();
                    result2.Symbol = TranslationCommandIds.Visio_Wissen;
                    result2.ShortHelpMessageId = TranslationCommandIds.Visio_WissenErklaerung;
                    result2.IconPath = "pack://application:,,,/Lanvemex;component/Assets/QuestionMark.png";
                    result2.IconHotTrackPath = "pack://application:,,,/Lanvemex;component/Assets/QuestionMark-Hot.png";
                    ActiproSoftware.Windows.Controls.Ribbon.Input.RibbonCommand command = GetRegisteredCommand(new CommandIdentity(FormMain.CommandName.TableTemplateDelete), typeof(LanvemexCommands));
                    // Same three-part visibility test as the other gated commands. A null
                    // FormMain.Instance short-circuits to false before EditorState is touched.
                    command.IsVisible = FormMain.Instance != null && FormMain.ShowStitchCalculatorVersion1 && FormMain.Instance.EditorState == EditorState.TableEdit;
                    command.IsEnabled = FormMain.Instance != null && FormMain.ShowStitchCalculatorVersion1;
                    command.TextMessageId = TranslationCommandIds.Visio_TableUpperD;
                    command.ShortHelpMessageId = TranslationCommandIds.Visio_TableOtherD;
                    result2.AddRelatedCommand(command);
                    return result2;
                });
            }
        }

        /// <summary>
        /// Same construction as ShowTableYCI, but for the TableTemplatePack command, with the
        /// UpperP and OtherP message ids.
        /// </summary>
        public static CommandTranslationReference ShowTableYPI
        {
            get
            {
                return GetRegisteredTranslation(134252615, delegate
                {
                    CommandTranslationReference result2 = new CommandTranslationReference();
                    result2.Symbol = TranslationCommandIds.Visio_Wissen;
                    result2.ShortHelpMessageId = TranslationCommandIds.Visio_WissenErklaerung;
                    result2.IconPath = "pack://application:,,,/Lanvemex;component/Assets/QuestionMark.png";
                    result2.IconHotTrackPath = "pack://application:,,,/Lanvemex;component/Assets/QuestionMark-Hot.png";
                    ActiproSoftware.Windows.Controls.Ribbon.Input.RibbonCommand command = GetRegisteredCommand(new CommandIdentity(FormMain.CommandName.TableTemplatePack), typeof(LanvemexCommands));
                    // Visible only with an instance, the flag, and EditorState.TableEdit. Enabled
                    // on the next line needs only the first two.
                    command.IsVisible = FormMain.Instance != null && FormMain.ShowStitchCalculatorVersion1 && FormMain.Instance.EditorState == EditorState.TableEdit;
                    command.IsEnabled = FormMain.Instance != null && FormMain.ShowStitchCalculatorVersion1;
                    command.TextMessageId = TranslationCommandIds.Visio_TableUpperP;
                    command.ShortHelpMessageId = TranslationCommandIds.Visio_TableOtherP;
                    result2.AddRelatedCommand(command);
                    return result2;
                });
            }
        }

        /// <summary>
        /// Help entry for the yarn carrier assignment table. It is the only command here taken from
        /// YarnCarrierEdit.CommandName rather than FormMain.CommandName. It sets neither IsVisible
        /// nor IsEnabled, so the command keeps whatever state it already has.
        /// </summary>
        public static CommandTranslationReference ShowTableYarnCarrier
        {
            get
            {
                return GetRegisteredTranslation(134258690, delegate
                {
                    CommandTranslationReference result2 = new CommandTranslationReference();
                    result2.Symbol = TranslationCommandIds.Visio_Wissen;
                    result2.ShortHelpMessageId = TranslationCommandIds.Visio_WissenErklaerung;
                    // The command is fetched before the icon is set, but it is given its image
                    // only after SetIconResources has filled in the reference.
                    ActiproSoftware.Windows.Controls.Ribbon.Input.RibbonCommand command = GetRegisteredCommand(new CommandIdentity(YarnCarrierEdit.CommandName.TableAssignment), typeof(LanvemexCommands));
                    // SetIconResources must run before the next line reads result2.IconSource. The
                    // path is relative and requests the small scale, unlike the pack URIs used
                    // elsewhere.
                    result2.SetIconResources("Assets/AssignmentOfYarnCarriers.png", IconScale.Small);
                    // The explicit cast throws InvalidCastException if IconSource holds something
                    // other than an ImageSource, and passes a null through unchanged. The command
                    // then shows the same small image as the reference.
                    command.ImageSourceSmall = (ImageSource)result2.IconSource;
                    command.TextMessageId = TranslationCommandIds.Visio_TableAssignmentOfYarnCarriersText;
                    command.ShortHelpMessageId = TranslationCommandIds.Visio_TableAssignmentOfYarnCarriersProperties;
                    result2.AddRelatedCommand(command);
                    return result2;
                });
            }
        }

        /// <summary>
        /// Help entry for filling colours in an area. Besides Visio_Wissen it sets AdditionalSymbol
        /// to Visio_YarnCarrierColor, and it is the only entry that loads a separate bitmap for its
        /// command.
        /// </summary>
        public static CommandTranslationReference ShowTableRangeAttribute
        {
            get
            {
                return GetRegisteredTranslation(134288451, delegate
                {
                    CommandTranslationReference result2 = new CommandTranslationReference();
                    result2.Symbol = TranslationCommandIds.Visio_Wissen;
                    result2.ShortHelpMessageId = TranslationCommandIds.Visio_WissenErklaerung;
                    result2.AdditionalSymbol = TranslationCommandIds.Visio_YarnCarrierColor;
                    result2.IconPath = "pack://application:,,,/Lanvemex;component/Assets/QuestionMark.png";
                    result2.IconHotTrackPath = "pack://application:,,,/Lanvemex;component/Assets/QuestionMark-Hot.png";
                    ActiproSoftware.Windows.Controls.Ribbon.Input.RibbonCommand command = GetRegisteredCommand(new CommandIdentity(FormMain.CommandName.TableColorizeFill), typeof(LanvemexCommands));
                    // Gated like the other table commands. It is visible only in
                    // EditorState.TableEdit and enabled whenever an instance exists and
                    // ShowStitchCalculatorVersion1 is set.
                    command.IsVisible = FormMain.Instance != null && FormMain.ShowStitchCalculatorVersion1 && FormMain.Instance.EditorState == EditorState.TableEdit;
                    command.IsEnabled = FormMain.Instance != null && FormMain.ShowStitchCalculatorVersion1;
                    command.TextMessageId = TranslationCommandIds.Visio_TableColorizeFillInArea;
                    command.ShortHelpMessageId = TranslationCommandIds.Visio_TableColorizeFillInAreaTooltip;
                    // The command's small image does not come from the reference's pack-URI icons.
                    // RetrieveResourceBitmapSource is given the assembly that holds
                    // LanvemexCommands, a 16 by 16 System.Windows.Size, and a one-element array
                    // holding a relative asset path.
                    command.ImageSourceSmall = ResourceDictionaryManager.RetrieveResourceBitmapSource(typeof(LanvemexCommands).Assembly, new Size(16.0, 16.0), new[] { "Assets/ColorizeColorsInRegion.png" });
                    result2.AddRelatedCommand(command);
                    return result2;
                });
            }
        }

        /// <summary>
        /// Help entry for technical row properties. It is ungated, and its icon comes from
        /// SetIconResources.
        /// </summary>
        public static CommandTranslationReference ShowTechnicalRows
        {
            get
            {
                return GetRegisteredTranslation(134305801, delegate
                {
                    CommandTranslationReference result2 = new CommandTranslationReference();
                    result2.Symbol = TranslationCommandIds.Visio_Wissen;
                    result2.ShortHelpMessageId = TranslationCommandIds.Visio_WissenErklaerung;
                    ActiproSoftware.Windows.Controls.Ribbon.Input.RibbonCommand command = GetRegisteredCommand(new CommandIdentity(FormMain.CommandName.TableTechnicalRowProperties), typeof(LanvemexCommands));
                    // Must precede the read of IconSource on the next line, which copies the
                    // loaded small icon to the command.
                    result2.SetIconResources("Assets/TechnicalRow.png", IconScale.Small);
                    command.ImageSourceSmall = (ImageSource)result2.IconSource;
                    command.TextMessageId = TranslationCommandIds.Visio_TableTechnicalRow;
                    command.ShortHelpMessageId = TranslationCommandIds.Visio_TableTechnicalRowProperties;
                    result2.AddRelatedCommand(command);
                    return result2;
                });
            }
        }

        /// <summary>
        /// Help entry for yarn carrier colour. It follows the ungated SetIconResources pattern, so
        /// the command's visibility and enabled state are left as GetRegisteredCommand returns
        /// them.
        /// </summary>
        public static CommandTranslationReference ShowYarnCarrierColor
        {
            get
            {
                return GetRegisteredTranslation(134323080, delegate
                {
                    CommandTranslationReference result2 = new CommandTranslationReference();
                    result2.Symbol = TranslationCommandIds.Visio_Wissen;
                    result2.ShortHelpMessageId = TranslationCommandIds.Visio_WissenErklaerung;
                    ActiproSoftware.Windows.Controls.Ribbon.Input.RibbonCommand command = GetRegisteredCommand(new CommandIdentity(FormMain.CommandName.TableYarnCarrierColor), typeof(LanvemexCommands));
                    // Loads the icon into the reference first, so the next line's cast reads the
                    // populated IconSource.
                    result2.SetIconResources("Assets/ColorOfYarnCarrier.png", IconScale.Small);
                    command.ImageSourceSmall = (ImageSource)result2.IconSource;
                    command.TextMessageId = TranslationCommandIds.Visio_ColorOfYarnCarrierText;
                    command.ShortHelpMessageId = TranslationCommandIds.Visio_ColorOfYarnCarrierTooltipText;
                    result2.AddRelatedCommand(command);
                    return result2;
                });
            }
        }

        /// <summary>
        /// Help entry for yarn carrier properties. It uses pack-URI icons on the reference and
        /// gates the TableYarnCarrierProperties command on FormMain state.
        /// </summary>
        public static CommandTranslationReference ShowYarnCarriers
        {
            get
            {
                return GetRegisteredTranslation(134338054, delegate
                {
                    CommandTranslationReference result2 = new CommandTranslationReference();
                    result2.Symbol = TranslationCommandIds.Visio_Wissen;
                    result2.ShortHelpMessageId = TranslationCommandIds.Visio_WissenErklaerung;
                    result2.IconPath = "pack://application:,,,/Lanvemex;component/Assets/QuestionMark.png";
                    result2.IconHotTrackPath = "pack://application:,,,/Lanvemex;component/Assets/QuestionMark-Hot.png";
                    ActiproSoftware.Windows.Controls.Ribbon.Input.RibbonCommand command = GetRegisteredCommand(new CommandIdentity(FormMain.CommandName.TableYarnCarrierProperties), typeof(LanvemexCommands));
                    // Hidden outside EditorState.TableEdit, and hidden whenever FormMain.Instance
                    // is null or ShowStitchCalculatorVersion1 is false.
                    command.IsVisible = FormMain.Instance != null && FormMain.ShowStitchCalculatorVersion1 && FormMain.Instance.EditorState == EditorState.TableEdit;
                    command.IsEnabled = FormMain.Instance != null && FormMain.ShowStitchCalculatorVersion1;
                    command.TextMessageId = TranslationCommandIds.Visio_TableYarnCarrierProperties;
                    command.ShortHelpMessageId = TranslationCommandIds.Visio_TableYarnCarrierPropertiesTooltip;
                    result2.AddRelatedCommand(command);
                    return result2;
                });
            }
        }

        /// <summary>
        /// Help entry for diagram properties. It adds Visio_TableEdit_Diagram as AdditionalSymbol,
        /// set here after the icon paths rather than before them as in ShowTableRangeAttribute.
        /// </summary>
        public static CommandTranslationReference ShowDrawingOptions
        {
            get
            {
                return GetRegisteredTranslation(134352455, delegate
                {
                    CommandTranslationReference result2 = new CommandTranslationReference();
                    result2.Symbol = TranslationCommandIds.Visio_Wissen;
                    result2.ShortHelpMessageId = TranslationCommandIds.Visio_WissenErklaerung;
                    result2.IconPath = "pack://application:,,,/Lanvemex;component/Assets/QuestionMark.png";
                    result2.IconHotTrackPath = "pack://application:,,,/Lanvemex;component/Assets/QuestionMark-Hot.png";
                    result2.AdditionalSymbol = TranslationCommandIds.Visio_TableEdit_Diagram;
                    ActiproSoftware.Windows.Controls.Ribbon.Input.RibbonCommand command = GetRegisteredCommand(new CommandIdentity(FormMain.CommandName.TableDiagramProperties), typeof(LanvemexCommands));
                    // Same gating as the other table-edit commands. The TableDiagramProperties
                    // command is visible only in TableEdit and enabled whenever an instance and
                    // the flag are present.
                    command.IsVisible = FormMain.Instance != null && FormMain.ShowStitchCalculatorVersion1 && FormMain.Instance.EditorState == EditorState.TableEdit;
                    command.IsEnabled = FormMain.Instance != null && FormMain.ShowStitchCalculatorVersion1;
                    command.TextMessageId = TranslationCommandIds.Visio_TableEdit_PropertiesOfDiagram;
                    command.ShortHelpMessageId = TranslationCommandIds.Visio_TableEdit_PropertiesOfDiagramTooltip;
                    result2.AddRelatedCommand(command);
                    return result2;
                });
            }
        }

        /// <summary>
        /// Help entry for technical processing control. It is ungated, and its small icon comes
        /// from SetIconResources and is copied to the command.
        /// </summary>
        public static CommandTranslationReference ShowTechnicalProcessingControl
        {
            get
            {
                return GetRegisteredTranslation(134382081, delegate
                {
                    CommandTranslationReference result2 = new CommandTranslationReference();
                    result2.Symbol = TranslationCommandIds.Visio_Wissen;
                    result2.ShortHelpMessageId = TranslationCommandIds.Visio_WissenErklaerung;
                    ActiproSoftware.Windows.Controls.Ribbon.Input.RibbonCommand command = GetRegisteredCommand(new CommandIdentity(FormMain.CommandName.TableTechnicalProcessingControl), typeof(LanvemexCommands));
                    // Sets the reference's icon before the next line reads IconSource. Reversing
                    // the two lines would read IconSource before this call has set it.
                    result2.SetIconResources("Assets/TractorOn.png", IconScale.Small);
                    command.ImageSourceSmall = (ImageSource)result2.IconSource;
                    command.TextMessageId = TranslationCommandIds.Visio_TableTechnicalProcessingControl;
                    command.ShortHelpMessageId = TranslationCommandIds.Visio_TableTechnicalProcessingControlMessageToMachine;
                    result2.AddRelatedCommand(command);
                    return result2;
                });
            }
        }

        /// <summary>
        /// Help entry for the table report. It sets no icon on either object and no visibility or
        /// enabled state, only an AdditionalSymbol and the command's two message ids.
        /// </summary>
        public static CommandTranslationReference ShowFileReport
        {
            get
            {
                return GetRegisteredTranslation(134395909, delegate
                {
                    CommandTranslationReference result2 = new CommandTranslationReference();
                    result2.Symbol = TranslationCommandIds.Visio_Wissen;
                    result2.ShortHelpMessageId = TranslationCommandIds.Visio_WissenErklaerung;
                    result2.AdditionalSymbol = TranslationCommandIds.Visio_TableEdit_FileReport;
                    ActiproSoftware.Windows.Controls.Ribbon.Input.RibbonCommand command = GetRegisteredCommand(new CommandIdentity(FormMain.CommandName.TableReport), typeof(LanvemexCommands));
                    command.TextMessageId = TranslationCommandIds.Visio_Report;
                    // The command's text uses Visio_Report while its short help uses
                    // Visio_TableJournal.
                    command.ShortHelpMessageId = TranslationCommandIds.Visio_TableJournal;
                    result2.AddRelatedCommand(command);
                    return result2;
                });
            }
        }

        /// <summary>
        /// First of five measuring entries. It, ShowShapeMeasureKnittingKind and
        /// ShowShapeMeasureStitchDensity also set Label; ShowShapeMeasureSizes and
        /// ShowShapeMeasureYarns do not.
        /// </summary>
        public static CommandTranslationReference ShowShapeMeasureTable
        {
            get
            {
                return GetRegisteredTranslation(134418688, delegate
                {
                    CommandTranslationReference result2 = new CommandTranslationReference();
                    result2.Symbol = TranslationCommandIds.Visio_Wissen;
                    result2.ShortHelpMessageId = TranslationCommandIds.Visio_WissenErklaerung;
                    result2.AdditionalSymbol = TranslationCommandIds.CheckerboardMeasuring;
                    result2.Label = TranslationCommandIds.Commands_ShowShapeMeasureTable;
                    result2.IconPath = "pack://application:,,,/Lanvemex;component/Assets/QuestionMark.png";
                    result2.IconHotTrackPath = "pack://application:,,,/Lanvemex;component/Assets/QuestionMark-Hot.png";
                    // The TableStitchesInRectangleMeasurement command is fetched and then gated
                    // like the other table commands.
                    ActiproSoftware.Windows.Controls.Ribbon.Input.RibbonCommand command = GetRegisteredCommand(new CommandIdentity(FormMain.CommandName.TableStitchesInRectangleMeasurement), typeof(LanvemexCommands));
                    command.IsVisible = FormMain.Instance != null && FormMain.ShowStitchCalculatorVersion1 && FormMain.Instance.EditorState == EditorState.TableEdit;
                    command.IsEnabled = FormMain.Instance != null && FormMain.ShowStitchCalculatorVersion1;
                    // Text and short help deliberately share CheckerboardMeasurement, while the
                    // reference's AdditionalSymbol uses CheckerboardMeasuring.
                    command.TextMessageId = TranslationCommandIds.CheckerboardMeasurement;
                    command.ShortHelpMessageId = TranslationCommandIds.CheckerboardMeasurement;
                    result2.AddRelatedCommand(command);
                    return result2;
                });
            }
        }

        /// <summary>
        /// Measuring entry for stitch type. One id, CheckerboardMeasurement_TypeOfStitch, serves as
        /// AdditionalSymbol, command text and command short help.
        /// </summary>
        public static CommandTranslationReference ShowShapeMeasureKnittingKind
        {
            get
            {
                return GetRegisteredTranslation(134431040, delegate
                {
                    CommandTranslationReference result2 = new CommandTranslationReference();
                    result2.Symbol = TranslationCommandIds.Visio_Wissen;
                    result2.ShortHelpMessageId = TranslationCommandIds.Visio_WissenErklaerung;
                    result2.AdditionalSymbol = TranslationCommandIds.CheckerboardMeasurement_TypeOfStitch;
                    result2.Label = TranslationCommandIds.Commands_ShowShapeMeasureKnittingKind;
                    result2.IconPath = "pack://application:,,,/Lanvemex;component/Assets/QuestionMark.png";
                    result2.IconHotTrackPath = "pack://application:,,,/Lanvemex;component/Assets/QuestionMark-Hot.png";
                    ActiproSoftware.Windows.Controls.Ribbon.Input.RibbonCommand command = GetRegisteredCommand(new CommandIdentity(FormMain.CommandName.TableStitchTypesMeasurement), typeof(LanvemexCommands));
                    // Visible only in TableEdit with an instance and the flag set. Enabled
                    // whenever an instance and the flag are present.
                    command.IsVisible = FormMain.Instance != null && FormMain.ShowStitchCalculatorVersion1 && FormMain.Instance.EditorState == EditorState.TableEdit;
                    command.IsEnabled = FormMain.Instance != null && FormMain.ShowStitchCalculatorVersion1;
                    command.TextMessageId = TranslationCommandIds.CheckerboardMeasurement_TypeOfStitch;
                    command.ShortHelpMessageId = TranslationCommandIds.CheckerboardMeasurement_TypeOfStitch;
                    result2.AddRelatedCommand(command);
                    return result2;
                });
            }
        }

        /// <summary>
        /// Measuring entry for stitch density. It sets Label, and the AdditionalSymbol id is reused
        /// for both of the command's message ids.
        /// </summary>
        public static CommandTranslationReference ShowShapeMeasureStitchDensity
        {
            get
            {
                return GetRegisteredTranslation(134440170, delegate
                {
                    CommandTranslationReference result2 = new CommandTranslationReference();
                    result2.Symbol = TranslationCommandIds.Visio_Wissen;
                    result2.ShortHelpMessageId = TranslationCommandIds.Visio_WissenErklaerung;
                    result2.AdditionalSymbol = TranslationCommandIds.CheckerboardMeasurement_StitchDensity;
                    result2.Label = TranslationCommandIds.Commands_ShowShapeMeasureStitchDensity;
                    result2.IconPath = "pack://application:,,,/Lanvemex;component/Assets/QuestionMark.png";
                    result2.IconHotTrackPath = "pack://application:,,,/Lanvemex;component/Assets/QuestionMark-Hot.png";
                    ActiproSoftware.Windows.Controls.Ribbon.Input.RibbonCommand command = GetRegisteredCommand(new CommandIdentity(FormMain.CommandName.TableStitchDensityMeasurement), typeof(LanvemexCommands));
                    // Same gating. The short-circuit keeps a null FormMain.Instance from being
                    // dereferenced.
                    command.IsVisible = FormMain.Instance != null && FormMain.ShowStitchCalculatorVersion1 && FormMain.Instance.EditorState == EditorState.TableEdit;
                    command.IsEnabled = FormMain.Instance != null && FormMain.ShowStitchCalculatorVersion1;
                    command.TextMessageId = TranslationCommandIds.CheckerboardMeasurement_StitchDensity;
                    command.ShortHelpMessageId = TranslationCommandIds.CheckerboardMeasurement_StitchDensity;
                    result2.AddRelatedCommand(command);
                    return result2;
                });
            }
        }

        /// <summary>
        /// Measuring entry for sizes, without a Label. The same id fills AdditionalSymbol, text and
        /// short help.
        /// </summary>
        public static CommandTranslationReference ShowShapeMeasureSizes
        {
            get
            {
                return GetRegisteredTranslation(134456187, delegate
                {
                    CommandTranslationReference result2 = new CommandTranslationReference();
                    result2.Symbol = TranslationCommandIds.Visio_Wissen;
                    result2.ShortHelpMessageId = TranslationCommandIds.Visio_WissenErklaerung;
                    result2.AdditionalSymbol = TranslationCommandIds.CheckerboardMeasurement_Size;
                    result2.IconPath = "pack://application:,,,/Lanvemex;component/Assets/QuestionMark.png";
                    result2.IconHotTrackPath = "pack://application:,,,/Lanvemex;component/Assets/QuestionMark-Hot.png";
                    ActiproSoftware.Windows.Controls.Ribbon.Input.RibbonCommand command = GetRegisteredCommand(new CommandIdentity(FormMain.CommandName.TableRectangleSizeMeasurement), typeof(LanvemexCommands));
                    // Same gating as the other measuring commands.
                    command.IsVisible = FormMain.Instance != null && FormMain.ShowStitchCalculatorVersion1 && FormMain.Instance.EditorState == EditorState.TableEdit;
                    command.IsEnabled = FormMain.Instance != null && FormMain.ShowStitchCalculatorVersion1;
                    command.TextMessageId = TranslationCommandIds.CheckerboardMeasurement_Size;
                    command.ShortHelpMessageId = TranslationCommandIds.CheckerboardMeasurement_Size;
                    result2.AddRelatedCommand(command);
                    return result2;
                });
            }
        }

        /// <summary>
        /// Measuring entry for yarn length, without a Label. The same id fills AdditionalSymbol,
        /// text and short help for TableStitchYarnMeasurement.
        /// </summary>
        public static CommandTranslationReference ShowShapeMeasureYarns
        {
            get
            {
                return GetRegisteredTranslation(134467332, delegate
                {
                    CommandTranslationReference result2 = new CommandTranslationReference();
                    result2.Symbol = TranslationCommandIds.Visio_Wissen;
                    result2.ShortHelpMessageId = TranslationCommandIds.Visio_WissenErklaerung;
                    result2.AdditionalSymbol = TranslationCommandIds.CheckerboardMeasurement_YarnLength;
                    result2.IconPath = "pack://application:,,,/Lanvemex;component/Assets/QuestionMark.png";
                    result2.IconHotTrackPath = "pack://application:,,,/Lanvemex;component/Assets/QuestionMark-Hot.png";
                    ActiproSoftware.Windows.Controls.Ribbon.Input.RibbonCommand command = GetRegisteredCommand(new CommandIdentity(FormMain.CommandName.TableStitchYarnMeasurement), typeof(LanvemexCommands));
                    // Visible only in EditorState.TableEdit. Enabled regardless of editor state
                    // once an instance and the flag are present.
                    command.IsVisible = FormMain.Instance != null && FormMain.ShowStitchCalculatorVersion1 && FormMain.Instance.EditorState == EditorState.TableEdit;
                    command.IsEnabled = FormMain.Instance != null && FormMain.ShowStitchCalculatorVersion1;
                    command.TextMessageId = TranslationCommandIds.CheckerboardMeasurement_YarnLength;
                    command.ShortHelpMessageId = TranslationCommandIds.CheckerboardMeasurement_YarnLength;
                    result2.AddRelatedCommand(command);
                    return result2;
                });
            }
        }

        /// <summary>
        /// Help entry for the measurement wheel. It uses pack-URI icons, AdditionalSymbol
        /// Visio_TableEdit_MeasurementWheel, and its own text and tooltip ids.
        /// </summary>
        public static CommandTranslationReference ShowTableYarnMeasureWheel
        {
            get
            {
                return GetRegisteredTranslation(134474753, delegate
                {
                    CommandTranslationReference result2 = new CommandTranslationReference();
                    result2.Symbol = TranslationCommandIds.Visio_Wissen;
                    result2.ShortHelpMessageId = TranslationCommandIds.Visio_WissenErklaerung;
                    result2.AdditionalSymbol = TranslationCommandIds.Visio_TableEdit_MeasurementWheel;
                    result2.IconPath = "pack://application:,,,/Lanvemex;component/Assets/QuestionMark.png";
                    result2.IconHotTrackPath = "pack://application:,,,/Lanvemex;component/Assets/QuestionMark-Hot.png";
                    ActiproSoftware.Windows.Controls.Ribbon.Input.RibbonCommand command = GetRegisteredCommand(new CommandIdentity(FormMain.CommandName.TableMeasurementWheel), typeof(LanvemexCommands));
                    // Same gating as the other table-edit commands. These values are fixed when
                    // the delegate runs, not re-evaluated by this code.
                    command.IsVisible = FormMain.Instance != null && FormMain.ShowStitchCalculatorVersion1 && FormMain.Instance.EditorState == EditorState.TableEdit;
                    command.IsEnabled = FormMain.Instance != null && FormMain.ShowStitchCalculatorVersion1;
                    command.TextMessageId = TranslationCommandIds.Visio_TableMeasurementWheelText;
                    command.ShortHelpMessageId = TranslationCommandIds.Visio_TableMeasurementWheelTooltipText;
                    // Attaches the configured TableMeasurementWheel command as the entry's single
                    // related command before the reference is returned.
                    result2.AddRelatedCommand(command);
                    return result2;
                });
            }
        }
    }
}

/*
 * Describes one yarn carrier preset for display. A preset holds a swing flag, a clamp instruction,
 * a clamp-open instruction and a border position, some with an offset. Every setter writes through
 * to the control data, rebuilds all visual properties, then raises change notification; the
 * constructor does the same rebuild once. SetVisualProperties clears the label, the labelled value
 * and the indicator. It fills them only when exactly one of the four kinds is set, choosing color,
 * icon, letter and translation keys from that instruction. SetDisplayName and SetIndicator stay
 * empty because the rebuild sets those outputs.
 */
namespace Lanvemex.Components.ViewModelFactory
{
    using System.Globalization;
    using System.Windows.Media;

    using Lanvemex.Components.Data;
    using Lanvemex.Components.Data.PatternData.State;
    using Lanvemex.Components.Infrastructure;

    using Lanvemex;

    public class YcPresetItemViewModel : ControlDataRepositoryItem<IControlDataYcPresetRw>, IYcPresetItemViewModel
    {
        public YcPresetItemViewModel(IControlDataYcPresetRw controlData)
            : base(controlData)
        {
            this.SetVisualProperties();
        }

        public bool? IsSwing
        {
            get
            {
                return this.ControlData.IsSwing;
            }

            set
            {
                // IsSwing is nullable: null means no swing instruction, while true and false are
                // both instructions with their own text and icon.
                if (this.ControlData.IsSwing != value)
                {
                    this.ControlData.IsSwing = value;
                    this.SetVisualProperties();
                    this.OnAutoPropertyChanged();
                }
            }
        }

        public IControlDataEnums.Clamp ClampInstruction
        {
            get
            {
                return this.ControlData.ClampInstruction;
            }

            set
            {
                if (this.ControlData.ClampInstruction != value)
                {
                    this.ControlData.ClampInstruction = value;
                    this.SetVisualProperties();
                    this.OnAutoPropertyChanged();
                }
            }
        }

        public ushort ClampOffsetRows
        {
            get
            {
                return this.ControlData.ClampOffsetRows;
            }

            set
            {
                if (this.ControlData.ClampOffsetRows != value)
                {
                    // The row offset appears in the labelled value only for ClampAfterDesignRows
                    // and ClampAfterTechnicRows. Every change still rebuilds all visuals.
                    this.ControlData.ClampOffsetRows = value;
                    this.SetVisualProperties();
                    this.OnAutoPropertyChanged();
                }
            }
        }

        public IControlDataEnums.Clamp ClampOpenInstruction
        {
            get
            {
                return this.ControlData.ClampOpenInstruction;
            }

            set
            {
                if (this.ControlData.ClampOpenInstruction != value)
                {
                    this.ControlData.ClampOpenInstruction = value;
                    this.SetVisualProperties();
                    this.OnAutoPropertyChanged();
                }
            }
        }

        public ushort ClampOpenOffsetRows
        {
            get
            {
                return this.ControlData.ClampOpenOffsetRows;
            }

            set
            {
                if (this.ControlData.ClampOpenOffsetRows != value)
                {
                    // This offset reaches the labelled value only when ClampOpenInstruction is
                    // ClampOpenAfterRows.
                    this.ControlData.ClampOpenOffsetRows = value;
                    this.SetVisualProperties();
                    this.OnAutoPropertyChanged();
                }
            }
        }

        public IControlDataEnums.YCBorderPos YcBorderPos
        {
            get
            {
                return this.ControlData.YcBorderPos;
            }

            set
            {
                if (this.ControlData.YcBorderPos != value)
                {
                    this.ControlData.YcBorderPos = value;
                    this.SetVisualProperties();
                    this.OnAutoPropertyChanged();
                }
            }
        }

        public ushort YcBorderPosOffsetNeedle
        {
            get
            {
                return this.ControlData.YcBorderPosOffsetNeedle;
            }

            set
            {
                if (this.ControlData.YcBorderPosOffsetNeedle != value)
                {
                    // The needle offset is shown only with the WPos border position.
                    this.ControlData.YcBorderPosOffsetNeedle = value;
                    this.SetVisualProperties();
                    this.OnAutoPropertyChanged();
                }
            }
        }

        /// <summary>
        /// Left empty; SetVisualProperties assigns DisplayText and DisplayTextWithValue instead.
        /// </summary>
        protected override void SetDisplayName()
        {
        }

        /// <summary>
        /// Left empty; SetVisualProperties assigns the indicator color, icon and text.
        /// </summary>
        protected override void SetIndicator()
        {
        }

        protected void SetVisualProperties()
        {
            var displayTextId = string.Empty;
            var displayTextWithValueId = string.Empty;
            var valueStr = string.Empty;
            // Every output is reset first, so a rejected combination, or a case without an icon,
            // leaves nothing from the previous state on screen.
            this.IndicatorColor = Colors.Transparent;
            this.IndicatorIconResource = null;
            this.IndicatorText = string.Empty;
            this.DisplayText = string.Empty;
            this.DisplayTextWithValue = string.Empty;

            // Mixed or empty presets stop here with all outputs cleared. Examples are IsSwing true
            // together with ClampInstruction Clamp, or no field set at all.
            if (!this.CanSetUiDescription())
            {
                return;
            }

            // CanSetUiDescription admits only one kind, so at most one of the four blocks below
            // runs. Its fixed color becomes the final indicator color.
            if (this.IsSwing.HasValue)
            {
                displayTextId = this.IsSwing.Value
                                    ? "SwivelHeaderTables"
                                    : "SwivelNotHeaderTables";

                this.IndicatorIconResource = this.IsSwing.Value
                                                 ? "YarnCarrierSwivelEnabled16"
                                                 : "YarnCarrierSwivelDisabled16";

                this.IndicatorColor = Color.FromRgb(111, 211, 255);
            }

            if (this.ClampInstruction != IControlDataEnums.Clamp.Undefined)
            {
                this.IndicatorColor = Color.FromRgb(250, 150, 150);

                switch (this.ClampInstruction)
                {
                    case IControlDataEnums.Clamp.Clamp:
                        displayTextId = "ClampAtOnceHeaderTables";
                        this.IndicatorIconResource = "ClampImmediate16";
                        break;

                    case IControlDataEnums.Clamp.DontClamp:
                        displayTextId = "ClampNotHeaderTables";
                        this.IndicatorIconResource = "DoNothing16";
                        break;

                    case IControlDataEnums.Clamp.ClampOnPatternEnd:
                        displayTextId = "ClampAtEndHeaderTables";
                        this.IndicatorIconResource = "ClampAtPatternEnd16";
                        break;

                    case IControlDataEnums.Clamp.ClampOnStartEnd:
                        displayTextId = "SymbolView_ContextMenu_ClampOnStartEnd";
                        this.IndicatorIconResource = "Dummy16";
                        break;

                    // The two row-based clamp cases show a letter, D or T, instead of an icon, and
                    // put ClampOffsetRows into the labelled value. The other clamp cases set an
                    // icon and no labelled value.
                    case IControlDataEnums.Clamp.ClampAfterDesignRows:
                        displayTextId = "ClampAfterHeaderTables";
                        displayTextWithValueId = "ClampAfterHeaderTables";
                        this.IndicatorText = "D";
                        valueStr = this.ClampOffsetRows.ToString(CultureInfo.InvariantCulture);
                        break;

                    case IControlDataEnums.Clamp.ClampAfterTechnicRows:
                        displayTextId = "SymbolView_ContextMenu_ClampAfterTechnicRows";
                        displayTextWithValueId = "SymbolView_ContextMenu_ClampAfterTechnicRows";
                        this.IndicatorText = "T";
                        valueStr = this.ClampOffsetRows.ToString(CultureInfo.InvariantCulture);
                        break;
                }
            }

            if (this.ClampOpenInstruction != IControlDataEnums.Clamp.Undefined)
            {
                this.IndicatorColor = Color.FromRgb(150, 250, 150);

                switch (this.ClampOpenInstruction)
                {
                    // Only the open-after-rows case yields a labelled value, built from
                    // ClampOpenOffsetRows.
                    case IControlDataEnums.Clamp.ClampOpenAfterRows:
                        displayTextId = "OpenClampAfterHeaderTables";
                        displayTextWithValueId = "OpenClampAfterHeaderTables";
                        this.IndicatorIconResource = "Dummy16";
                        valueStr = this.ClampOpenOffsetRows.ToString(CultureInfo.InvariantCulture);
                        break;

                    case IControlDataEnums.Clamp.ClampOpen:
                        displayTextId = "OpenClampAtOnceHeaderTables";
                        this.IndicatorIconResource = "ClampOpen16";
                        break;

                    case IControlDataEnums.Clamp.ClampDoNotOpen:
                        displayTextId = "OpenClampNotHeaderTables";
                        this.IndicatorIconResource = "DoNothing16";
                        break;
                }
            }

            if (this.YcBorderPos != IControlDataEnums.YCBorderPos.Undefined)
            {
                this.IndicatorColor = Color.FromRgb(255, 207, 131);

                switch (this.YcBorderPos)
                {
                    case IControlDataEnums.YCBorderPos.SenPos:
                        displayTextId = "SenEdgeHeaderTables";
                        this.IndicatorIconResource = "ToSenBorder16";
                        break;
                    // WPos puts the needle offset into the labelled value; SenPos has only a plain
                    // label.
                    case IControlDataEnums.YCBorderPos.WPos:
                        displayTextId = "WaitPositionHeaderTables";
                        displayTextWithValueId = "WaitPositionHeaderTables";
                        this.IndicatorIconResource = "Dummy16";
                        valueStr = this.YcBorderPosOffsetNeedle.ToString(CultureInfo.InvariantCulture);
                        break;
                }
            }

            // The plain label always uses the chosen key. The labelled value is built only for the
            // four cases that set a value key and stays empty otherwise.
            this.DisplayText = this.Translation[displayTextId].ToString();
            // For example, ClampAfterDesignRows with 2 rows gives the translated label, four spaces and
            // "2".
            this.DisplayTextWithValue = string.IsNullOrEmpty(displayTextWithValueId)
                ? displayTextWithValueId
                : string.Format("{0}    {1}", this.Translation[displayTextWithValueId].ToString(), valueStr);
        }

        /// <summary>
        /// Returns true when exactly one kind is set. IsSwing counts as set when it is not null,
        /// and the three enums count when they are not Undefined. Each branch checks that one kind
        /// is set and the other three are unset.
        /// </summary>
        private bool CanSetUiDescription()
        {
            // Only one kind of instruction may be set
            if (this.IsSwing != null
                && this.ClampInstruction == IControlDataEnums.Clamp.Undefined
                && this.ClampOpenInstruction == IControlDataEnums.Clamp.Undefined
                && this.YcBorderPos == IControlDataEnums.YCBorderPos.Undefined)
            {
                return true;
            }

            if (this.IsSwing == null
                && this.ClampInstruction != IControlDataEnums.Clamp.Undefined
                && this.ClampOpenInstruction == IControlDataEnums.Clamp.Undefined
                && this.YcBorderPos == IControlDataEnums.YCBorderPos.Undefined)
            {
                return true;
            }

            if (this.IsSwing == null
                && this.ClampInstruction == IControlDataEnums.Clamp.Undefined
                && this.ClampOpenInstruction != IControlDataEnums.Clamp.Undefined
                && this.YcBorderPos == IControlDataEnums.YCBorderPos.Undefined)
            {
                return true;
            }

            // This is the last admitted case, with only a border position set. Any other mix,
            // including none, returns false.
            return this.IsSwing == null
                && this.ClampInstruction == IControlDataEnums.Clamp.Undefined
                && this.ClampOpenInstruction == IControlDataEnums.Clamp.Undefined
                && this.YcBorderPos != IControlDataEnums.YCBorderPos.Undefined;
        }
    }
}

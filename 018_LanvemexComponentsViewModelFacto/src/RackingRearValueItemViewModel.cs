/*
 * Wraps one rear racking value control data object for display, covering both a signed step value
 * and the two max instructions. Three routines build the visible state from the current values:
 * SetDisplayName writes the indicator text, SetIndicator writes the indicator color, and
 * SetDisplayTextWithValue writes the longer text. The constructor runs all three once. Only the
 * Value setter reruns them; changing the max or relation instruction just writes through and
 * notifies, leaving the built texts and color as they were.
 */
using Lanvemex.Components.Data.PatternData;
using Lanvemex.Components.Data.PatternData.State;
using Lanvemex.Components.Infrastructure;
using System;
using System.Globalization;

namespace Lanvemex.Components.ViewModelFactory
{
    /// <summary>
    /// <see cref="IControlDataRepositoryItem<IControlDataRackingRearValueRw>"/> for <see cref="RackingRearValueViewModel"/>
    /// </summary>
    public class RackingRearValueItemViewModel : ControlDataRepositoryItem<IControlDataRackingRearValueRw>, IRackingRearValueItemViewModel
    {
        public RackingRearValueItemViewModel(IControlDataRackingRearValueRw controlData)
            : base (controlData)
        {
            SetDisplayName();
            SetIndicator();
            SetDisplayTextWithValue();
        }

        /// <summary>
        /// Gets or sets <see cref="IControlDataRackingRearValueRw.Value"/>
        /// </summary>
        public sbyte Value
        {
            get
            {
                return ControlData.Value;
            }
            set
            {
                // On a real change the new value is stored and announced first. After that, the
                // indicator text, indicator color and display text are rebuilt from it.
                if (ControlData.Value != value)
                {
                    ControlData.Value = value;
                    base.OnAutoPropertyChanged();
                    SetIndicator();
                    SetDisplayName();
                    SetDisplayTextWithValue();
                }
            }
        }

        /// <summary>
        /// Gets or sets <see cref="IControlDataRackingRearValueRw.RackingMaxInstruction"/>
        /// </summary>
        public IControlDataEnums.RackingMax RackingMaxInstruction
        {
            get
            {
                return ControlData.RackingMaxInstruction;
            }
            set
            {
                if (ControlData.RackingMaxInstruction != value)
                {
                    ControlData.RackingMaxInstruction = value;
                    base.OnAutoPropertyChanged();
                }
            }
        }

        /// <summary>
        /// Gets or sets <see cref="IControlDataRackingRearValueRw.RackingRelationInstruction"/>
        /// </summary>
        public IControlDataEnums.RackingRelation RackingRelationInstruction
        {
            get
            {
                return ControlData.RackingRelationInstruction;
            }
            set
            {
                if (ControlData.RackingRelationInstruction != value)
                {
                    ControlData.RackingRelationInstruction = value;
                    base.OnAutoPropertyChanged();
                }
            }
        }

        protected sealed override void SetDisplayName()
        {
            // Despite its name, this method sets IndicatorText. With max Off, a direction symbol
            // is joined to the absolute value. Absolute gives "L" below zero, "R" above zero and
            // nothing at zero; any other relation gives "<", ">" or "<>". For example, Absolute -5
            // gives "L5", a non-Absolute 3 gives ">3" and a non-Absolute 0 gives "<>0".
            if (RackingMaxInstruction == IControlDataEnums.RackingMax.Off)
            {
                string symbol;
                if (RackingRelationInstruction == IControlDataEnums.RackingRelation.Absolute)
                {
                    if (Value < 0)
                    {
                        symbol = "L";
                    }
                    else if(Value > 0)
                    {
                        symbol = "R";
                    }
                    else
                    {
                        symbol = string.Empty;
                    }

                }
                else
                {
                    if (Value < 0)
                    {
                        symbol = "<";
                    }
                    else if (Value > 0)
                    {
                        symbol = ">";
                    }
                    else
                    {
                        symbol = "<>";
                    }
                }

                // Math.Abs on an sbyte throws OverflowException for -128, the only value whose
                // magnitude does not fit.
                string rackingAdditionalValue = Math.Abs(Value).ToString(CultureInfo.InvariantCulture);
                IndicatorText = symbol + rackingAdditionalValue;
            }
            else
            {
                // RMax gives ">>R". Every other non-Off instruction, such as LMax, gives "L<<".
                IndicatorText = RackingMaxInstruction == IControlDataEnums.RackingMax.RMax ? ">>R" : "L<<";
            }
        }

        protected sealed override void SetIndicator()
        {
            if (RackingMaxInstruction == IControlDataEnums.RackingMax.Off)
            {
                // The color is looked up with the signed value as the index, so -4 and 4 can map
                // to different colors. The max instructions use white instead.
                IndicatorColor = ApplicationSettings.DefaultColors.Racking[Value];
            }
            else
            {
                IndicatorColor = System.Windows.Media.Colors.White;
            }
        }

        private void SetDisplayTextWithValue()
        {
            // Repeats the symbol rules of SetDisplayName but puts the translated racking label in
            // front. For example, Absolute -5 gives the label, a space and "L5".
            if (RackingMaxInstruction == IControlDataEnums.RackingMax.Off)
            {
                var rackingText = Translation["ViewModelFactory_ControlDataRacking_RepositoryItemDisplayTextRacking"];
                string symbol;

                if (RackingRelationInstruction == IControlDataEnums.RackingRelation.Absolute)
                {
                    if (Value < 0)
                    {
                        symbol = "L";
                    }
                    else if (Value > 0)
                    {
                        symbol = "R";
                    }
                    else
                    {
                        symbol = string.Empty;
                    }
                }
                else
                {
                    if (Value < 0)
                    {
                        symbol = "<";
                    }
                    else if (Value > 0)
                    {
                        symbol = ">";
                    }
                    else
                    {
                        symbol = "<>";
                    }
                }

                var rackingValue = Math.Abs(Value);
                DisplayTextWithValue = $"{rackingText} {symbol}{rackingValue}";
            }
            else
            {
                // Here DisplayText, not DisplayTextWithValue, is set: "R max" for RMax and "L max"
                // for any other non-Off instruction. DisplayTextWithValue is left unchanged for
                // max items.
                DisplayText = RackingMaxInstruction == IControlDataEnums.RackingMax.RMax ? "R max" : "L max";
            }
        }
    }
}

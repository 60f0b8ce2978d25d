/*
 * Sets and compares control data through its own members. The byte and ushort setters wrap the
 * number in a Key16 and store it as the single Key. List-like control data is cleared before one
 * key is added, so it ends up holding only that key. The racking setters store their signed value
 * directly, and the comparisons leave the decision to the classes' Equals. System.Linq is imported
 * for the flag test over a needle data selection.
 */
using System.Linq;

namespace Lanvemex.Components.Data.PatternData.State
{
    /// <summary>
    /// Content control data: control data that a content (lifting pattern) sets; compared through
    /// its content values.
    /// </summary>
    public interface IControlDataContent : IControlDataBase
    {
    }

    /// <summary>
    /// Setters and comparisons of control data, on its own members: a single
    /// value is the control data's key (or its one key), racking values its value.
    /// </summary>
    public static class ControlDataValueExtensions
    {
        public static bool IsContentCdi(this IControlDataBase controlData)
        {
            // This is a plain type test, so a null control data gives false.
            return controlData is IControlDataContent;
        }

        public static bool HasTheSameContentValues(this IControlDataBase controlData, IControlDataContent content)
        {
            // The static object.Equals returns true when both are null and false when only one is.
            // Otherwise it calls controlData.Equals(content), so the result depends entirely on
            // the class's override.
            return Equals(controlData, content);
        }

        /// <summary>The control data classes compare their values in Equals.</summary>
        public static bool HasTheSameControlDataValues(this IControlDataBase controlData, IControlDataBase other)
        {
            return Equals(controlData, other);
        }

        public static bool IsNotAllowedForControlRows(this INeedleDataSelection selection, SelectionKind selectionKind)
        {
            // A null or empty selection gives false. Otherwise the result is true as soon as one
            // element shares a bit with selectionKind. For example, an element with bits 0101 and
            // a selectionKind of 0100 AND to 0100, which is nonzero, so the answer is true.
            return selection != null && selection.Any(kind => (kind & selectionKind) != 0);
        }

        /// <summary>
        /// The byte widens into Key16 without loss, so the range 0 to 255 is kept exactly.
        /// </summary>
        public static void SetValueAsByte(this IControlDataStitchLengthFrontRw controlData, byte value) { controlData.Key = new Key16(value); }
        public static void SetValueAsByte(this IControlDataStitchLengthRearRw controlData, byte value) { controlData.Key = new Key16(value); }
        public static void SetValueAsByte(this IControlDataTakeDownAuxiliaryRw controlData, byte value) { controlData.Key = new Key16(value); }
        public static void SetValueAsByte(this IControlDataReclaimingFrontRw controlData, byte value) { controlData.Key = new Key16(value); }
        public static void SetValueAsByte(this IControlDataReclaimingRearRw controlData, byte value) { controlData.Key = new Key16(value); }
        public static void SetValueAsByte(this IControlDataSintralFunctionRw controlData, byte value) { controlData.Key = new Key16(value); }

        public static void SetValueAsByte(this IControlDataSintralPrintRw controlData, byte value)
        {
            // Clearing first replaces the content. Without it, Add would append the key to
            // whatever values were already there.
            controlData.Clear();
            controlData.Add(new Key16(value));
        }

        public static void SetValue(this IControlDataCarriageSpeedRw controlData, ushort value) { controlData.Key = new Key16(value); }
        public static void SetValue(this IControlDataYciRw controlData, ushort value) { controlData.Key = new Key16(value); }
        public static void SetValue(this IControlDataYdiRw controlData, ushort value) { controlData.Key = new Key16(value); }
        public static void SetValue(this IControlDataYpiRw controlData, ushort value) { controlData.Key = new Key16(value); }

        public static void SetValue(this IControlDataTakeDownMainRw controlData, ushort value)
        {
            // An enum cast keeps any ushort, so a number with no named TakeDownMain member is
            // stored as it is.
            controlData.TakeDownMainInstruction = (IControlDataEnums.TakeDownMain)value;
        }

        public static void SetValue(this IControlDataCyclesRw controlData, ushort value)
        {
            // The list is cleared before the add so the cycles hold exactly one key after the
            // call.
            controlData.Clear();
            controlData.Add(new Key16(value));
        }

        public static void SetValue(this IControlDataRowRangeMarksRw controlData, ushort value)
        {
            controlData.Clear();
            controlData.Add(new Key16(value));
        }

        /// <summary>
        /// The sbyte is stored unchanged, so negative values from -128 to 127 keep their sign.
        /// </summary>
        public static void SetValue(this IControlDataRackingRearValueRw controlData, sbyte value) { controlData.Value = value; }
        public static void SetValue(this IControlDataRackingAdditionalFrontValueRw controlData, sbyte value) { controlData.Value = value; }
        public static void SetValue(this IControlDataRackingAdditionalRearValueRw controlData, sbyte value) { controlData.Value = value; }
        public static void SetValue(this IControlDataRackingAdditionalLeftValueRw controlData, sbyte value) { controlData.Value = value; }
        public static void SetValue(this IControlDataRackingAdditionalRightValueRw controlData, sbyte value) { controlData.Value = value; }

        public static void SetValue(this IControlDataRackingRearTypeRw controlData, IControlDataEnums.RackingType value)
        {
            controlData.RackingType = value;
        }
    }
}

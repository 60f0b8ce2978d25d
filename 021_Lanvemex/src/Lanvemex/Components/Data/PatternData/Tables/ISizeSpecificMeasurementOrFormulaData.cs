using System;

namespace Lanvemex.Components.Data.PatternData.Tables
{
    public interface ISizeSpecificMeasurementOrFormulaData : IDataContractRef
    {
        void CopyTo(ISizeSpecificMeasurementOrFormulaData target);

        Guid ShapeSizeId { get; set; }

        double LengthInCm { get; set; }
        event EventHandler<EventArgs<SizeSpecificMeasurementOrFormulaDataProperties>> Changed;

        /// <summary>
        /// The count of lines the value takes in the user interface.
        /// </summary>
        ushort GUILineCount { get; set; }

        /// <summary>
        /// Gets or sets the index of the entry in the size list it is chosen from.
        /// </summary>
        int ListItemIndex { get; set; }

        /// <summary>
        /// Gets or sets the id of the entry's value (the template 90's); keeps what is set.
        /// </summary>
        int ValueId { get; set; }

        /// <summary>
        /// Gets or sets the count of decimal places the value is shown with.
        /// </summary>
        int DecimalPlaces { get; set; }

        /// <summary>
        /// Gets or sets the size type and the kind of value a template (setters 120 to 123) gives
        /// the size values; each keeps what is set.
        /// </summary>
        Guid SizeType { get; set; }

        Lanvemex.Components.Data.WellKnownData.ValueType ValueType { get; set; }

        /// <summary>
        /// The template 83's values; kept as set.
        /// </summary>
        ushort SubTypeAsUInt16 { get; set; }

        /// <summary>
        /// The template 22's values; kept as set.
        /// </summary>
        short Key { get; set; }
    }
}

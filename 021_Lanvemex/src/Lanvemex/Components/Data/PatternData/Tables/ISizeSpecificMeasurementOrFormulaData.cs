using System;

namespace Lanvemex.Components.Data.PatternData.Tables
{
    public interface ISizeSpecificMeasurementOrFormulaData : IDataContractRef
    {
        void CopyTo(ISizeSpecificMeasurementOrFormulaData target);

        Guid ShapeSizeId { get; set; }

        double LengthInCm { get; set; }
        event EventHandler<EventArgs<SizeSpecificMeasurementOrFormulaDataProperties>> Changed;
    }
}

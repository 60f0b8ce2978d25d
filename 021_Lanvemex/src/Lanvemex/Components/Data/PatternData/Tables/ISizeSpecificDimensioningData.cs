using System;
using JetBrains.Annotations;

namespace Lanvemex.Components.Data.PatternData.Tables
{
    public interface ISizeSpecificDimensioningData : IDataContractRef
    {
        void CopyTo([NotNull] ISizeSpecificDimensioningData target);

        Guid ShapeSizeId {get; set; } 

        double CorrectionInCm {get; set; } 

        /// <summary>
        /// Correction is held both in centimetres and in stitches for each size.
        /// </summary>
        short CorrectionInStitches {get; set; } 
        event EventHandler<EventArgs<SizeSpecificDimensioningDataProperties>> Changed;
    }
}

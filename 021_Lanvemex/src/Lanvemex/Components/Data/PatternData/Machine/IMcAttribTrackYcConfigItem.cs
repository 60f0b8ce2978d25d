namespace Lanvemex.Components.Data.PatternData.Machine
{
    /// <summary>
    /// The comments give the source field names of each value.
    /// </summary>
    public interface IMcAttribTrackYcConfigItem
    {
        int ConfigId { get; } // IDyc
        int Track { get; } // Grp
        int YcCount { get; } // C
        int[] YcTypesLL { get; } // aynTypeLLx
        int[] YcTypesL { get; } // aynTypeLx
        int[] YcTypesR { get; } // aynTypeRx
        int[] YcTypesRR { get; } // aynTypeRRx
        int[] YcTypes { get; } // aynTypex
        int YcSupportedTypesLL { get; } // llType
        int YcSupportedTypesL { get; } // lType
        int YcSupportedTypesR { get; } // rType
        int YcSupportedTypesRR { get; } // rrType
    }
}

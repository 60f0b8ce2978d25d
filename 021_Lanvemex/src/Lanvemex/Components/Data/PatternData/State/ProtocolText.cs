namespace Lanvemex.Components.Data.PatternData.State
{
    /// <summary>
    /// The protocol message ids of the pattern data's control section, with which it reports what
    /// it can't do: each message is its id.
    /// </summary>
    internal static class ProtocolText
    {
        public const string ALP_PatternData_ControlSection_ControlDataYcPresetImpl_IsEveryPropValueImplemented = "ALP_PatternData_ControlSection_ControlDataYcPresetImpl_IsEveryPropValueImplemented";
        public const string ALP_PatternData_ControlSection_ControlDataYcsRwImpl_IsEveryPropValueImplemented = "ALP_PatternData_ControlSection_ControlDataYcsRwImpl_IsEveryPropValueImplemented";
    }
}

namespace Lanvemex.Components.Data.PatternData.State
{
    /// <summary>
    /// The attribute names of the control data nodes of schema version 1 that the Y-C control data
    /// (<see cref="ControlDataYcPresetImpl"/>) write and read. Each name is the member's own,
    /// but for the version, which is the template attribute that
    /// <c>ControlDataBase.SaveTemplateAttributes</c> writes, so that a saved node is read back.
    /// </summary>
    internal static class ConstsV1
    {
        internal static class Control
        {
            public const string Version = TransactionClient.TemplateAttribute;
            public const string IsSwing = "IsSwing";
            public const string ClampAction = "ClampAction";
            public const string ClampOffsetRow = "ClampOffsetRow";
            public const string ClampOpenAction = "ClampOpenAction";
            public const string ClampOpenOffsetRow = "ClampOpenOffsetRow";
            public const string BorderAction = "BorderAction";
            public const string BorderOffsetNeedle = "BorderOffsetNeedle";
            public const string YarnColors = "YarnColors";
            public const string YcBorderTracking = "YcBorderTracking";
            public const string ColorId = "ColorId";
            public const string TargetPosition = "TargetPosition";
        }

        internal static class Common
        {
            public const string Comment = "Comment";
            public const string EngineeringReference = "EngineeringReference";
        }
    }
}

namespace Lanvemex.Components.UI
{
    /// <summary>
    /// The table editor's main form as the table commands (<c>LanvemexCommands.Table.cs</c>) read it: the open form,
    /// whether the first version of the stitch calculator is shown, the form's editor state and the names of its
    /// table commands, each valued with its own name. Nothing opens the form, so <see cref="Instance"/>
    /// stays null until one is set.
    /// </summary>
    public class FormMain
    {
        public static FormMain Instance { get; set; }

        public static bool ShowStitchCalculatorVersion1 { get; set; }

        public EditorState EditorState { get; set; }

        public static class CommandName
        {
            public const string TableTemplateCreate = nameof(TableTemplateCreate);
            public const string TableTemplateDelete = nameof(TableTemplateDelete);
            public const string TableTemplatePack = nameof(TableTemplatePack);
            public const string TableColorizeFill = nameof(TableColorizeFill);
            public const string TableTechnicalRowProperties = nameof(TableTechnicalRowProperties);
            public const string TableYarnCarrierColor = nameof(TableYarnCarrierColor);
            public const string TableYarnCarrierProperties = nameof(TableYarnCarrierProperties);
            public const string TableDiagramProperties = nameof(TableDiagramProperties);
            public const string TableTechnicalProcessingControl = nameof(TableTechnicalProcessingControl);
            public const string TableReport = nameof(TableReport);
            public const string TableStitchesInRectangleMeasurement = nameof(TableStitchesInRectangleMeasurement);
            public const string TableStitchTypesMeasurement = nameof(TableStitchTypesMeasurement);
            public const string TableStitchDensityMeasurement = nameof(TableStitchDensityMeasurement);
            public const string TableRectangleSizeMeasurement = nameof(TableRectangleSizeMeasurement);
            public const string TableStitchYarnMeasurement = nameof(TableStitchYarnMeasurement);
            public const string TableMeasurementWheel = nameof(TableMeasurementWheel);
        }
    }

    /// <summary>The editing mode of the table editor's main form; the table commands show in table editing.</summary>
    public enum EditorState
    {
        TableEdit
    }

    /// <summary>The table editor's yarn carrier editing and the name of its assignment table command.</summary>
    public static class YarnCarrierEdit
    {
        public static class CommandName
        {
            public const string TableAssignment = nameof(TableAssignment);
        }
    }
}

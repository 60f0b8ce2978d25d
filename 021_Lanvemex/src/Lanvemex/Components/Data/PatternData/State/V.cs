namespace Lanvemex.Components.Data.PatternData.State
{
    /// <summary>
    /// The attribute names the racking correction, racking additional right value and reclaiming front
    /// control data write and read. The schema version is the one ControlDataBase's
    /// SaveTemplateAttributes writes.
    /// </summary>
    internal static class V
    {
        public const string value = "value";
        public const string v = "v";
        public const string schemaversion = TransactionClient.TemplateAttribute;
        public const string comment = "comment";
    }
}

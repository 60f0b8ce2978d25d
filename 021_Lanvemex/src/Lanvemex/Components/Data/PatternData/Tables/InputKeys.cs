namespace Lanvemex.Components.Data.PatternData.Tables
{
    /// <summary>
    /// How a measurement's value is given; the basic-data templates give theirs.
    /// </summary>
    public enum InputKeys
    {
        TemplateDriven
    }
}

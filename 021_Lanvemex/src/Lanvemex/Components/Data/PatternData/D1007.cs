namespace Lanvemex.Components.Data.PatternData
{
    /// <summary>
    /// Error numbers of the file report's errors (<see cref="FileReport.ErrorItem.ErrorNumber"/>), as the
    /// shape service's DXF import looks for them.
    /// </summary>
    public enum D1007
    {
        DXFFileIsEmpty
    }
}

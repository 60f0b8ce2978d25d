namespace Lanvemex.Components.Data.PatternData.PrintData;

/// <summary>
/// Image item in print layout.
/// </summary>
public interface IPrintItemImageRw : IPrintItemBaseRw
{
    /// <summary>
    /// Gets Image resource key in application resources.
    /// </summary>
    Key16 Image { get; set; }
}

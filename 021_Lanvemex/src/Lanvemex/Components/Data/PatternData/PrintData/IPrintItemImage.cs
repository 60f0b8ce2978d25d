namespace Lanvemex.Components.Data.PatternData.PrintData;

/// <summary>
/// Image item in print layout.
/// </summary>
public interface IPrintItemImage : IPrintItemBase
{
    /// <summary>
    /// Gets Image resource key in application resources.
    /// </summary>
    Key16 Image { get; }

    /// <summary>
    /// Gets the writable instance.
    /// </summary>
    /// <returns></returns>
    IPrintItemImageRw GetWritable();
}

#pragma warning disable 1591
namespace Lanvemex.Components.Data.PatternData.Shape
{
    /// <summary>
    /// The value that the template 5 gives a shape and it holds nowhere else: kept as set.
    /// </summary>
    internal sealed partial class ShapeData
    {
        public string Version { get; set; }
    }
}

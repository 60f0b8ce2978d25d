namespace Lanvemex.Components.UI
{
    /// <summary>
    /// The print's shared scaling state: whether shapes print true to scale (PrintController sets
    /// it with its own flag). Kept as set.
    /// </summary>
    internal static class PrintScaling
    {
        public static bool IsPrintTrueScaling { get; set; }
    }
}

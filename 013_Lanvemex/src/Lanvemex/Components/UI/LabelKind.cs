namespace Lanvemex.Components.UI
{
    /// <summary>
    /// What a print label (LabelControl) shows: its handles, scaling and menus depend on it.
    /// Declared nowhere; written from LabelControl's comparisons.
    /// </summary>
    internal enum LabelKind
    {
        Text,
        Logo,
        Graphic,
        Barcode,
        Page
    }
}

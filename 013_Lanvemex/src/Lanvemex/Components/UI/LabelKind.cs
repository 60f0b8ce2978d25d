namespace Lanvemex.Components.UI
{
    /// <summary>
    /// What a print label (LabelControl) shows: its handles, scaling and menus depend on it.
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

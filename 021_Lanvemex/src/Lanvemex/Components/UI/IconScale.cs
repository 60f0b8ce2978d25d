namespace Lanvemex.Components.UI
{
    /// <summary>The size an icon resource is loaded at (<see cref="CommandTranslationReference.SetIconResources"/>).</summary>
    public enum IconScale
    {
        Small
    }
}

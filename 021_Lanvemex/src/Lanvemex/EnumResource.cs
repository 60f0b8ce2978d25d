namespace Lanvemex
{
    using global::System.Resources;

    /// <summary>
    /// The commonly used strings and enum texts that the shape file import reads (the name of its
    /// temporary shape size, the destination key of the strand template, the name of a new stitch
    /// length's gauge values), read from EnumResource.resx.
    /// </summary>
    internal static class EnumResource
    {
        private static readonly ResourceManager ResourceManager = new ResourceManager("Lanvemex.EnumResource", typeof(EnumResource).Assembly);

        internal static string CommonlyUsedString_tmp_0097 => ResourceManager.GetString("CommonlyUsedString_tmp_0097");
        internal static string CommonlyUsedString_L_0729 => ResourceManager.GetString("CommonlyUsedString_L_0729");
        internal static string EnumResource_ModifierType_07 => ResourceManager.GetString("EnumResource_ModifierType_07");
    }
}

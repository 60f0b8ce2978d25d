namespace Lanvemex.Vision
{
    /// <summary>
    /// The versions that the machine attributes write their client data in (McAttribYarnMeasuring
    /// compares the schema's version with it): the storage schema's machine definition entry.
    /// </summary>
    internal static class LanvemexSchema
    {
        public const int AttribYarnMeasuring = 1;
    }
}

namespace Lanvemex.Components.Data
{
    public static class Constants
    {
        /// <summary>
        /// File name of the data components' assembly, which DependencyInjectionFactory doesn't bind to.
        /// </summary>
        public const string phxasm = "Lanvemex.Components.Data.dll";
    }
}

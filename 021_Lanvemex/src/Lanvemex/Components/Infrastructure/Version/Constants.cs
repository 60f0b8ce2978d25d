namespace Lanvemex.Components.Infrastructure.Version
{
    public static class Constants
    {
        /// <summary>
        /// File name of the version assembly, which DependencyInjectionFactory doesn't bind to.
        /// </summary>
        public const string phxasm = "Lanvemex.Components.Infrastructure.Version.dll";
    }
}

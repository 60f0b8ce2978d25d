namespace Lanvemex.TranslationMemory
{
    // Stand-in declarations of the types that the well-known table of DependencyInjectionFactory names
    // and that belong to the larger program: only what the table uses.
    using System.Runtime.InteropServices;

    [Guid("E99069E4-E728-4C35-B278-27E8EE1B0970")]
    public interface IFileService { }

    [Guid("CD93E762-F52D-4F93-B92E-B81FC30B7711")]
    public interface ILoggerService { }

    [Guid("18B80BD0-00D7-48F5-B8F8-CC7783757BBD")]
    public interface ISettingsService { }

    [Guid("C6D291A7-90C0-4B33-8B45-C8016130F842")]
    public interface IXmlService { }
}

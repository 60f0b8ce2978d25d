namespace Lanvemex.TranslationMemory.Services
{
    // Stand-in declarations of the types that the well-known table of DependencyInjectionFactory names
    // and that belong to the larger program: only what the table uses.

    public class FileService : Lanvemex.TranslationMemory.IFileService { }

    public class LoggerService : Lanvemex.TranslationMemory.ILoggerService { }

    public class SettingsService : Lanvemex.TranslationMemory.ISettingsService { }

    public class XmlService : Lanvemex.TranslationMemory.IXmlService { }
}

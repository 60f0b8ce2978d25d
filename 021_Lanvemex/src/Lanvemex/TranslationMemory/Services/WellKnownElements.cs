namespace Lanvemex.TranslationMemory.Services
{
    // Declares the types that the well-known table of DependencyInjectionFactory names and the tree
    // doesn't hold: they belong to the larger program. Only what the table uses is written, so that
    // the table builds.

    public class FileService : Lanvemex.TranslationMemory.IFileService { }

    public class LoggerService : Lanvemex.TranslationMemory.ILoggerService { }

    public class SettingsService : Lanvemex.TranslationMemory.ISettingsService { }

    public class XmlService : Lanvemex.TranslationMemory.IXmlService { }
}

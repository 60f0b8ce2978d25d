namespace Lanvemex.Components.Data.IO.Patterns
{
    // Stand-in declarations of the types that the well-known table of DependencyInjectionFactory names
    // and that belong to the larger program: only what the table uses.
    using System.Runtime.InteropServices;

    [Guid("8F397AA9-B152-430D-8B3C-372F3317F7EC")]
    public interface IPattern { }

    [Guid("554CA753-7140-4A4A-B7B8-43C7DA690BED")]
    public interface IPatternFile { }

    [Guid("08F76972-F0FA-4884-A6E7-7A8F6018A80B")]
    public interface IPatternFiles { }

    [Guid("794BBCAF-27E0-42A2-8CF9-DC3FC0330855")]
    public interface IPatternFilesService { }

    public class Pattern : IPattern { }

    public class LayoutFile : IPatternFile { }

    public class LayoutFiles : IPatternFiles { }

    public class PatternFilesService : IPatternFilesService { }
}

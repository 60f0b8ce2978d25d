namespace Lanvemex.Components.Data.PatternData.Patterns
{
    // Stand-in declarations of the types that the well-known table of DependencyInjectionFactory names
    // and that belong to the larger program: only what the table uses.

    public class PatternDataClosingAndMirroring : Lanvemex.Components.Data.PatternData.Objects.IPatternDataClosingAndMirroring { }

    public class PatternDataNeedleIndices : Lanvemex.Components.Data.PatternData.Objects.IPatternDataNeedleIndices { }

    public class PatternDataPatternLineCount : Lanvemex.Components.Data.PatternData.Objects.IPatternDataPatternLineCount { }

    public class PatternDataSizes : Lanvemex.Components.Data.PatternData.Objects.IPatternDataSizes { }
}

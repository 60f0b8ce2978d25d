namespace Lanvemex.Components.Data.PatternData.Patterns
{
    // Declares the types that the well-known table of DependencyInjectionFactory names and the tree
    // doesn't hold: they belong to the larger program. Only what the table uses is written, so that
    // the table builds.

    public class PatternDataClosingAndMirroring : Lanvemex.Components.Data.PatternData.Objects.IPatternDataClosingAndMirroring { }

    public class PatternDataNeedleIndices : Lanvemex.Components.Data.PatternData.Objects.IPatternDataNeedleIndices { }

    public class PatternDataPatternLineCount : Lanvemex.Components.Data.PatternData.Objects.IPatternDataPatternLineCount { }

    public class PatternDataSizes : Lanvemex.Components.Data.PatternData.Objects.IPatternDataSizes { }
}

namespace Lanvemex.Components.Data.PatternData.Objects
{
    // Stand-in declarations of the types that the well-known table of DependencyInjectionFactory names
    // and that belong to the larger program: only what the table uses.
    using System.Runtime.InteropServices;

    /// <summary>
    /// GuidAttribute gives the interface a fixed Type.GUID that doesn't depend on the build.
    /// Anything that looks a type up by that GUID stops matching if the value is edited, so each
    /// GUID has to stay unique and unchanged.
    /// </summary>
    [Guid("AD0D314E-E298-439C-A9C6-B59CE034BDB5")]
    public interface ILoops { }

    [Guid("F964D58A-D5D0-4BC3-93A2-E95AD1204BA8")]
    public interface ILoopSet { }

    [Guid("BEDB6830-FE2F-4FED-8E50-25DA6D40E545")]
    public interface IAlignments { }

    [Guid("B2F36DF8-3D80-4AC0-A334-5CA1306209CE")]
    public interface ICableTransfer { }

    [Guid("C2C9C90C-C853-4570-8C35-09C7E542AEF8")]
    public interface ICableTransfers { }

    [Guid("0B9137FC-15E0-4877-93F1-5E9B944E32AA")]
    public interface ICounts { }

    [Guid("A7C63D9E-287A-4E4F-8524-F3BFAF397912")]
    public interface ICountsData { }

    [Guid("1163F89B-F7C1-45F7-B292-C4BD4D97E3D7")]
    public interface ICustomFunctions { }

    [Guid("41E44BAC-7171-4465-9EEE-B2E5F547B46F")]
    public interface ILocks { }

    [Guid("09EDEDE8-2316-46F0-AE27-48DEE583158F")]
    public interface IMarkAttributes { }

    [Guid("BE8C7EDB-F35F-4851-8FF3-C385C0188508")]
    public interface IMarkClearing { }

    [Guid("4AF77EC6-BDD0-4965-B786-F17DC772BEBA")]
    public interface IMarkMirroring { }

    [Guid("9FDD338F-616D-4E51-9105-44343ECB7A8A")]
    public interface IMarks { }

    [Guid("7412FFCA-B47A-4E2B-85E5-B2084D8EFF04")]
    public interface IMarkSymmetries { }

    [Guid("F92EC443-F766-4D2B-A4D9-DCA2B6FCB448")]
    public interface INeedle { }

    [Guid("AB855BF8-AF06-4555-A3C7-5C392170F6A6")]
    public interface INeedleChain { }

    [Guid("4720FC6E-078C-4A93-966F-D1F8261BB352")]
    public interface IPattern { }

    [Guid("6509DF32-4CD6-4B32-863A-E211377F98AD")]
    public interface IPatternData { }

    [Guid("1A16DA90-A9C3-4E28-9E51-D14E87CD877F")]
    public interface IPatternDataClosingAndMirroring { }

    [Guid("4FD61D0C-A468-43CA-B790-07F6CC4C2C02")]
    public interface IPatternDataNeedleIndices { }

    [Guid("F2A69C70-126C-4747-A7C3-EF429C8EAE18")]
    public interface IPatternDataPatternLineCount { }

    [Guid("96A090E8-A1F3-468A-9D09-8D6788815611")]
    public interface IPatternDataSizes { }

    [Guid("9D3CB52A-A1A5-4C29-B180-CBF44CA9685D")]
    public interface IPatternElement { }

    [Guid("1CB9CB0D-2539-425E-88D9-8C5468BF2BBA")]
    public interface IPatternElements { }

    [Guid("53E9E5B0-BC5F-4E60-B51F-5EB8987D76C5")]
    public interface IPatternElementsOperations { }

    [Guid("6AD8F644-271A-4B43-B2C6-C60DA7A04355")]
    public interface IPatternObject { }

    [Guid("494813AB-C84E-4006-893A-26314BDF7A49")]
    public interface IPatternObjectGlobalEffects { }

    [Guid("A27B7911-D782-405F-B9F7-1ED177E6EF4C")]
    public interface IPatternObjectGlobalParameters { }

    [Guid("B930194D-B9A4-4B20-89E1-D90E10B096E9")]
    public interface IPatternObjectInternal { }

    [Guid("AE390E91-1720-4629-A36E-CE40840D11FF")]
    public interface IPatternObjects { }

    [Guid("2F3881C3-F42C-48E6-8054-4BE0B615EB24")]
    public interface IPatternObjectsList { }

    [Guid("18C4908F-795B-4BA1-AA9A-A24EDA963B44")]
    public interface IPatternObjectsOperations { }

    [Guid("A869447C-68E8-4EE5-AB27-69405D7B1695")]
    public interface IPatternWriter { }

    [Guid("F6EE0DA1-34A0-426B-967B-2BAA930B1AAF")]
    public interface IPitchLinesBetweenMarks { }

    [Guid("C936BCB8-6457-4A43-A234-7D66297BB33A")]
    public interface IPitchLinesBetweenMarksHelp { }

    [Guid("7D4942F4-C74E-4472-A771-B5F3317782AF")]
    public interface IPitchLinesBetweenMarksOperations { }

    [Guid("207874D5-26AE-4F70-B1C5-F3C37B2F0C0E")]
    public interface IRange { }

    [Guid("1B087999-E760-4D66-9193-E9E38E59812B")]
    public interface IRanges { }

    [Guid("00CEBFC7-42AD-48A0-86D9-7BF4541D4AE0")]
    public interface IRepeatInfo { }

    [Guid("7C9C5255-D418-4FCE-B4EA-B2222612B812")]
    public interface ITransferMarks { }

    /// <summary>
    /// The classes are public, non-abstract and have no declared constructor, so each one gets the
    /// implicit public parameterless constructor. Any code that creates them by reflection or with
    /// new() relies on that constructor.
    /// </summary>
    public class Loops : ILoops { }

    public class LoopSet : ILoopSet { }

    public class Alignments : IAlignments { }

    public class CableTransfer : ICableTransfer { }

    public class CableTransfers : ICableTransfers { }

    public class Counts : ICounts { }

    public class CountsData : ICountsData { }

    public class CustomFunctions : ICustomFunctions { }

    public class Locks : ILocks { }

    public class MarkAttributes : IMarkAttributes { }

    public class MarkClearing : IMarkClearing { }

    public class MarkMirroring : IMarkMirroring { }

    public class Marks : IMarks { }

    public class MarkSymmetries : IMarkSymmetries { }

    public class Needle : INeedle { }

    public class NeedleChain : INeedleChain { }

    /// <summary>
    /// Pattern and PatternData keep the same one-to-one pairing: each class implements only its own
    /// interface and none of the others.
    /// </summary>
    public class Pattern : IPattern { }

    public class PatternData : IPatternData { }

    public class PatternElement : IPatternElement { }

    public class PatternElements : IPatternElements { }

    public class PatternElementsOperations : IPatternElementsOperations { }

    public class PatternObject : IPatternObject { }

    public class PatternObjectGlobalEffects : IPatternObjectGlobalEffects { }

    public class PatternObjectGlobalParameters : IPatternObjectGlobalParameters { }

    public class PatternObjectInternal : IPatternObjectInternal { }

    public class PatternObjects : IPatternObjects { }

    public class PatternObjectsList : IPatternObjectsList { }

    public class PatternObjectsOperations : IPatternObjectsOperations { }

    public class PatternWriter : IPatternWriter { }

    public class PitchLinesBetweenMarks : IPitchLinesBetweenMarks { }

    public class PitchLinesBetweenMarksHelp : IPitchLinesBetweenMarksHelp { }

    public class PitchLinesBetweenMarksOperations : IPitchLinesBetweenMarksOperations { }

    /// <summary>
    /// Range and Ranges are separate types with no link between them. Ranges neither holds nor
    /// derives from Range, and likewise IRanges from IRange.
    /// </summary>
    public class Range : IRange { }

    public class Ranges : IRanges { }

    public class RepeatInfo : IRepeatInfo { }

    public class TransferMarks : ITransferMarks { }
}

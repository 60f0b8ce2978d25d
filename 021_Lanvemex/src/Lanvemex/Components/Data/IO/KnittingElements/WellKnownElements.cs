/*
 * Declares the knitting element interfaces, each with a fixed GUID, and an empty class for most of
 * them that implements it. Partial declarations at the end add a GUID to the allocation table
 * interface and give FatSubstitute the fat substitute interface.
 */
namespace Lanvemex.Components.Data.IO.KnittingElements
{
    // Stand-in declarations of the types that the well-known table of DependencyInjectionFactory names
    // and that belong to the larger program: only what the table uses.
    using System.Runtime.InteropServices;

    /// <summary>
    /// GuidAttribute fixes the value that reflection reports as Type.GUID, so it stays the same
    /// from build to build; without the attribute the runtime generates one. Changing a value here
    /// changes the identity reported for that interface.
    /// </summary>
    [Guid("EBE03BF5-335A-4C80-8596-443BA9D457FF")]
    public interface IKnittingElement { }

    [Guid("418C2056-BF7F-4C6B-9337-9369C29F5ACA")]
    public interface IKnittingElementAllocations { }

    [Guid("9487442C-4E15-4356-916E-34631BF60C83")]
    public interface IKnittingElementAllocationValues { }

    [Guid("5317DE88-A9E3-4329-AA18-60E52E58C566")]
    public interface IKnittingElementClass { }

    [Guid("D08C692D-E96C-409D-8F9A-D734431C2F3D")]
    public interface IKnittingElementFatSubstitute { }

    [Guid("01D84E52-B1D0-4F85-8363-0ECADD0FA292")]
    public interface IKnittingElementIndicesInAllocationTable { }

    [Guid("7A23B284-BA2F-46BE-870E-B4E68C5147E9")]
    public interface IKnittingElementNeedles { }

    [Guid("C9E70947-8201-4403-9A16-AF02C3448E21")]
    public interface IKnittingElementProperty { }

    [Guid("9370A9E8-6C45-419E-B64E-785634B5DA93")]
    public interface IKnittingElementPropertyMarks { }

    [Guid("2178C744-10D2-42F6-BF28-E1DCFA144038")]
    public interface IKnittingElementPropertyPatterns { }

    [Guid("C9CA94F5-7A2F-43AA-B034-B2C1676F7D33")]
    public interface IKnittingElementPropertyStopMotions { }

    [Guid("494E240B-8C96-489C-A052-EAD7AF5E7ECE")]
    public interface IKnittingSequence { }

    /// <summary>
    /// The classes have no members. Each only implements its interface, so an instance can be
    /// created wherever that interface is asked for.
    /// </summary>
    public class KnittingElement : IKnittingElement { }

    public class KnittingElementAllocations : IKnittingElementAllocations { }

    public class KnittingElementAllocationValues : IKnittingElementAllocationValues { }

    public class KnittingElementClass : IKnittingElementClass { }

    public class KnittingElementIndicesInAllocationTable : IKnittingElementIndicesInAllocationTable { }

    public class KnittingElementNeedles : IKnittingElementNeedles { }

    public class KnittingElementProperty : IKnittingElementProperty { }

    public class KnittingElementPropertyMarks : IKnittingElementPropertyMarks { }

    public class KnittingElementPropertyPatterns : IKnittingElementPropertyPatterns { }

    public class KnittingElementPropertyStopMotions : IKnittingElementPropertyStopMotions { }

    /// <summary>
    /// The partial declarations after this class merge with any other parts of the same types. The
    /// GUID therefore applies to the whole IKnittingElementAllocationTable, and FatSubstitute takes
    /// on IKnittingElementFatSubstitute beside whatever its other parts declare.
    /// </summary>
    public class KnittingSequence : IKnittingSequence { }

    // Pieces of the types the table names whose members their own files declare: the interface's
    // GUID and the substitute's well-known interface.

    [Guid("EC207B9D-6781-4411-8421-F6DE8771CAF7")]
    public partial interface IKnittingElementAllocationTable { }

    internal sealed partial class KnittingElementAllocationTable { }

    internal sealed partial class FatSubstitute : IKnittingElementFatSubstitute { }
}

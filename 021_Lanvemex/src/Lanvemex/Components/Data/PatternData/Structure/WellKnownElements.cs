namespace Lanvemex.Components.Data.PatternData.Structure
{
    // Stand-in declarations of the types that the well-known table of DependencyInjectionFactory names
    // and that belong to the larger program: only what the table uses.
    using System.Runtime.InteropServices;

    [Guid("053E6F4B-D591-434C-92B0-AA4AD0211B4D")]
    public interface IObjectAttributes { }

    [Guid("8EB645BD-E0BF-4818-94E9-6CAA4624CE8B")]
    public interface IObjectImageEffects { }

    [Guid("D689C8DD-3572-4A84-B697-440FB8E97FE2")]
    public interface IObjectImageEffectLinedEmbossEngraved { }

    [Guid("811AC558-F252-4626-8723-8B1836A79590")]
    public interface IPatternObjectAttributes { }

    public class ObjectAttributes : IObjectAttributes { }

    public class ObjectImageEffects : IObjectImageEffects { }

    public class ObjectImageEffectLinedEmbossEngraved : IObjectImageEffectLinedEmbossEngraved { }

    public class PatternObjectAttributes : IPatternObjectAttributes { }
}

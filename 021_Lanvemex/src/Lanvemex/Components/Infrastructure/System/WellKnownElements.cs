namespace Lanvemex.Components.Infrastructure.System
{
    // Stand-in declarations of the types that the well-known table of DependencyInjectionFactory names
    // and that belong to the larger program: only what the table uses.
    using global::System.Runtime.InteropServices;

    [Guid("F44F8271-D6FD-4D39-BC8E-0F714D23EAEB")]
    public interface IParameterArray { }

    [Guid("29E6E182-8B0C-41E4-8CD2-8C65EF2BA299")]
    public interface ISequenceIdentity { }

    public class ParameterArray : IParameterArray { }

    public class SequenceIdentity : ISequenceIdentity { }
}

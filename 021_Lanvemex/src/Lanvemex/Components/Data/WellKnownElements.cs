namespace Lanvemex.Components.Data
{
    // Stand-in declarations of the types that the well-known table of DependencyInjectionFactory names
    // and that belong to the larger program: only what the table uses.
    using System.Runtime.InteropServices;

    [Guid("53A788A5-3E60-4CE9-9850-76C7D5CE869D")]
    public interface ICurveStitchHeights { }

    [Guid("BBE0F917-4EFB-473E-BE1F-9FC8BDA4CE7A")]
    public interface IRange { }

    [Guid("791574F4-8579-4102-832B-CAEC2F09D8E3")]
    public interface IRangeSettings { }

    [Guid("097FFFE3-7B4E-4E11-AC0C-F3D10861264F")]
    public interface IRangeUsage { }

    [Guid("6367BE16-D76B-47AD-8153-555EDC20129B")]
    public interface IValueRange { }

    [Guid("7BDD67B5-D158-4D60-BEE1-4FB4540D551E")]
    public interface IValueRanges { }

    [Guid("5D25B71E-45D1-4408-A965-AF2AB1195AC9")]
    public interface ISubRangeUsage { }

    public class CurveStitchHeights : ICurveStitchHeights { }

    public class Range : IRange { }

    public class RangeSettings : IRangeSettings { }

    public class Ranges : IRangeUsage { }

    public class ValueRange : IValueRange { }

    public class ValueRanges : IValueRanges { }

    public class SubRangeUsage : ISubRangeUsage { }

    // A piece of a type the table names; its own files hold its members.

    public partial class ValueRangesDistributor { }
}

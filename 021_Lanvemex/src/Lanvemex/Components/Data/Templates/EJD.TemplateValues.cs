#pragma warning disable 1591
namespace A
{
    /// <summary>
    /// The values that the template 83 gives and the grading point item holds nowhere else: each keeps what is set.
    /// </summary>
    internal sealed partial class EJD
    {
        public int FormatKey { get; set; }

        public int NameKey { get; set; }

        public int ShortNameImageKey { get; set; }

        public bool IsVertical { get; set; }
    }
}

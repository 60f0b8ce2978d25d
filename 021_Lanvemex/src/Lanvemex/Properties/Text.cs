namespace Lanvemex.Properties
{
    /// <summary>
    /// The entries of the program's text resource that the technic service reads: the SPA
    /// sequence format version that builds a sequence with a template entry, and the extension of
    /// its sequence files.
    /// </summary>
    internal static class Text
    {
        internal static string spa_seq_1_1 => "1.1";

        internal static string spa_seq_ext_sptx => ".sptx";
    }
}

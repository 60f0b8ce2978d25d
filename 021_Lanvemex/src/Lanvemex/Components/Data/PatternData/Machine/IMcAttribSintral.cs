/*
 * Declares the machine's read-only Sintral values: the Sintral type name, line counts and buffer
 * widths.
 */
namespace Lanvemex.Components.Data.PatternData.Machine
{
    public interface IMcAttribSintral : IDataContract
    {
        string TypeNameSintral { get; }
        int JacLineCount { get; }
        int SintralLineCount { get; }
        int SintralLinesWidth { get; }
        int PABufferWidth { get; }
        int PANPBufferWidth { get; }
    }
}

/*
 * Declares a numbered enum and a read-only settings contract exposing a track number plus three
 * left/right integer pairs.
 */
namespace A
{
    /// <summary>
    /// Members take consecutive values 101 through 109, so default(FDJ), which is zero, matches no
    /// named member.
    /// </summary>
    public enum FDJ  {   J = 101,  WH = 102,  HH = 103,  CH = 104,  PH = 105,      AH = 106,   VH = 107,    DH = 108,    JH = 109}

    /// <summary>
    /// Getter-only members let implementers supply values while consumers through this interface
    /// cannot change them.
    /// </summary>
    internal interface ITrackSettings : Lanvemex.Components.Data.PatternData.IDataContract

    {

        int TrackNumber { get; }

        int NormalLeft { get; }

        int NormalRight { get; }

        int ClampLeft { get; }

        int ClampRight { get; }

        int KawLeft { get; }

        int KawRight { get; }
    }
}

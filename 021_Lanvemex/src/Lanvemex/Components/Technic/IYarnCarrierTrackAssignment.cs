using System.Collections.Generic;
using System.Runtime.InteropServices;
using Lanvemex.Components.Data.PatternData.Pattern;
using Lanvemex.Components.Data.PatternData.State;
using Lanvemex.Components.Infrastructure;

namespace Lanvemex.Components.Technic
{
    /// <summary>Interface IYarnCarrierTrackAssignment </summary>
    [Guid("B40CC1B8-F70F-4D12-890E-69F404BE8E4B")]
    public interface IYarnCarrierTrackAssignment
    {
        /// <summary>Positionne les stateDataBase et le pattern necessaires pour l'exécution.</summary>
        void SetPatternAndStateData(IPatternData pattern, IStateDataBase[] stateData, IDesignRegionData[] designRegionData, IPatternElementStateData patternElementStateForErrorMessages);

        /// <summary>Lance l'exécution du process.</summary>
        bool Run();

        /// <summary>Retourne les messages contenus dans le process.</summary>
        IEnumerable<EvidenceMessage> GetMessages();
    }
}

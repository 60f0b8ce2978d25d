using System.Collections.Generic;
using System.Runtime.InteropServices;
using Lanvemex.Components.Data.PatternData.Pattern;
using Lanvemex.Components.Data.PatternData.State;
using Lanvemex.Components.Infrastructure;

namespace Lanvemex.Components.Technic
{
    /// <summary>Interface IYarnCarrierAreaCalculator </summary>
    [Guid("ECF17A44-AC05-4EAD-8E46-FCC658BBFF81")]
    public interface IYarnCarrierAreaCalculator
    {
        /// <summary>Positionne les stateDataBase necessaires pour l'exécution.</summary>
        void SetStateData(IStateDataBase[] stateData, IStateDataBase[] designStateData, IDesignRegionData[] designRegionData, IStateDataBase patternElementStateForErrorMessages);

        /// <summary>Lance l'exécution du process.</summary>
        bool Run();

        /// <summary>Retourne les messages contenus dans le process.</summary>
        IEnumerable<EvidenceMessage> GetMessages();
    }
}

using System.Collections.Generic;
using System.Runtime.InteropServices;
using Lanvemex.Components.Data.PatternData.Pattern;
using Lanvemex.Components.Data.PatternData.State;
using Lanvemex.Components.Infrastructure;

namespace Lanvemex.Components.Technic
{
    /// <summary>Interface IRecolorYarnCarriersToMagazin </summary>
    [Guid("7FD78377-7F73-48CC-8CAE-B318AD02E408")]
    public interface IRecolorYarnCarriersToMagazin
    {
        /// <summary>Positionne les stateDataBase necessaires pour l'exécution.</summary>
        void SetStateData(IStateDataBase stateData);

        /// <summary>Lance l'exécution du process.</summary>
        bool Run();

        /// <summary>Retourne les messages contenus dans le process.</summary>
        IEnumerable<EvidenceMessage> GetMessages();
    }
}

using System.Collections.Generic;
using System.Runtime.InteropServices;
using Lanvemex.Components.Data.PatternData.Pattern;
using Lanvemex.Components.Data.PatternData.State;
using Lanvemex.Components.Infrastructure;

namespace Lanvemex.Components.Technic
{
    /// <summary>Interface IMarkKnitInAndKnitOut </summary>
    [Guid("A1E951C8-A2A2-4E6B-A88F-662D8BDCB7C9")]
    public interface IMarkKnitInAndKnitOut
    {
        /// <summary>Positionne les stateDataBase necessaires pour l'exécution.</summary>
        void SetStateData(IStateDataBase stateData,IStateDataBase designStateData);

        /// <summary>Lance l'exécution du process.</summary>
        bool Run();

        /// <summary>Retourne les messages contenus dans le process.</summary>
        IEnumerable<EvidenceMessage> GetMessages();
    }
}

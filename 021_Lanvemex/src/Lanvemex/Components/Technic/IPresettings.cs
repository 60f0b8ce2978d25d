using System.Runtime.InteropServices;
using Lanvemex.Components.Data.PatternData.State;

namespace Lanvemex.Components.Technic
{
    /// <summary> Une interface pour la classe ModulPresettings. </summary>
    [Guid("FCB72C0D-3A08-44BC-8EDB-96E6C39AADDB")]
    public interface IPresettings
    {
        /// <summary> Get ou sets le data state source </summary>
        IStateDataBase SrcState { get; set; }

        /// <summary> Search des presettings transfers </summary>
        /// <param name="iSearchSettingsT">Wert Typ: Die SearchSetyyrrings transfer</param>
        bool SearchPresettingTransfer(ISearchSettings iSearchSettingsT);

        /// <summary> Search des presettings couleurs </summary>
        /// <param name="iSearchSettingsC">Wert Typ: Die SearchSettings Color</param>
        bool SearchPresettingColor(ISearchSettings iSearchSettingsC);      
    }
}

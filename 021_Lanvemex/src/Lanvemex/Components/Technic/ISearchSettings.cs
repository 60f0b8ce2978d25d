using System.Collections.Generic;
using System.Runtime.InteropServices;
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData.State;

namespace Lanvemex.Components.Technic
{
    /// <summary> Une interface pour la classe SearchSettings. </summary>
    [Guid("789D30F6-73C1-4BC5-8BB6-BBAE56B2D6C8")]
    public interface ISearchSettings
    {
        /// <summary> Get ou sets la valeur FKey16 du CA. </summary>
        FKey16 CAKey { get; set; }

        /// <summary> Get ou sets la valeur de la colonne de démarrage. </summary>
        int Column { get; set; }

        /// <summary> Get ou sets la valeur de la colonne de fin. </summary>
        int BorderColumn { get; set; }

        /// <summary> Get ou sets la valeur du racking step. </summary>
        int BorderRackStep { get; set; }

        /// <summary> Get ou sets la valeur de longeur. </summary>
        int SpanLength { get; set; }

        /// <summary> Get ou sets les flags de presetting. </summary>
        ExpandFlags Presetting { get; set; }

        /// <summary> Get ou sets le flag de direction. </summary>
        bool IsUp { get; set; }

        /// <summary> Get ou sets IROnlyInVisualRow. </summary>
        bool IsOnlyInVisualRow { get; set; }

        /// <summary> Get ou sets IRowData. </summary>
        IRowData RowData { get; set; }

        /// <summary> Get ou sets la valeur de layer. </summary>
        IControlDataEnums.KwLayer Layer { get; set; }

        /// <summary> Get ou sets la liste UidRow des Rows initiales transfers pour le glhrenz prelavage </summary>
        IList<IRowData> PresetUidRows { get; set; }

        /// <summary> Initialize de modul presetting search, ces que des valeurs necessaires sont calculées. </summary>
        void Init();
    }
}

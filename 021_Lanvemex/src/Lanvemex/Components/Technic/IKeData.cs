using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData.KnittingElement;

namespace Lanvemex.Components.Technic
{
    /// <summary> Une interface pour la classe KeData. </summary>
    public interface IKeData
    {
        #region get and set

        /// <summary> Get ou sets les knitting elements regionised data </summary>
        IRegionizedKnittingElementData KeElemData { get; set; }

        /// <summary> Get ou sets FKey kunstrick element </summary>
        FKey16 KeIndex { get; set; }

        /// <summary> Get ou sets la position x commençante </summary>
        int XStart { get; set; }

        /// <summary> Get ou sets la largeur de Ke </summary>
        int Width { get; set; }

        /// <summary> Get ou sets le nombre de visual rows </summary>
        int NumberVisualRows { get; set; }

        /// <summary> Get ou sets les visual rows dont can be ignored </summary>
        int[] VisualRowDontCares { get; set; }

        /// <summary> Get ou sets les visual rows flags </summary>
        byte[] KeVisualRowState { get; set; }

        /// <summary> Get ou sets les indexes des visual rows </summary>
        int[] VisualRows { get; set; }

        /// <summary> Get ou sets la visuel rows technic rowIds </summary>
        int[] VisualRowTechnicRowId { get; set; }

        /// <summary> Get ou sets les référence visual rows technic rowIds </summary>
        int[] VisualRowsTechnicReferenceRowId { get; set; }

        /// <summary> Get ou sets le nombre des modul colors </summary>
        int ColorCount { get; set; }

        /// <summary> Get ou sets les modul color luts </summary>
        IColorLut[][] ColorLut { get; set; }

        /// <summary> Get ou sets les valeurs des  visual row offsets </summary>
        int VisualRowOffset { get; set; }

        /// <summary> Get ou sets le lage de Kunstrick Element (L: Links, M: Mitte, R: Rechts) </summary>
        byte Lage { get; set; }

        /// <summary> Get ou sets les attributs de modul row state </summary>
        byte KeState { get; set; }

        #endregion

        /// <summary> Dit si c'est un knitting element </summary>
        bool IsKnittingElement();

        /// <summary> Dit si c'est un arrangement </summary>
        bool IsKnittingArrangement();

        /// <summary> Dit si le visual row est une searchrow </summary>
        bool IsSearchRow(int vRow);

        /// <summary> Initialize l'objet </summary>
        /// <param name="iKeElemData"> knittingElement dataContainer </param>
        void Init(IRegionizedKnittingElementData iKeElemData);

        /// <summary> Determine les attributs de line status (knit, trans, cast off, sink) </summary>
        /// <param name="vRow"> Le visual row index </param>
        int GetLineState(int vRow = -1);

        /// <summary> Determines les les searchrows associés </summary>
        /// <param name="vRow"> Le visual row index </param>
        int GetAssociatedSearchRow(int vRow);

        /// <summary> Determine les lines status (knit, trans, cast off, sink) </summary>
        void CalcLineState();
    }
}

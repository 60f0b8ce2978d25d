using System.Collections.Generic;

namespace Lanvemex.Components.Technic
{
    /// <summary> Une interface pour la classe KeKaSegment. </summary>
    public partial interface IKeKaSegment
    {
        #region get and set

        /// <summary> Get ou sets la valeur de positon en X </summary>
        int XStart { get; set; }

        /// <summary> Get ou sets la largeur de segment </summary>
        int Width { get; set; }

        /// <summary> Get ou sets la largeur initial de segment </summary>
        int Height { get; set; }

        /// <summary> Get ou sets la valeur de x repeat modulo </summary>
        int XRepeat { get; set; }

        /// <summary> Get ou sets la longeur de repeat pour le prélavage </summary>
        int LenRepeat { get; set; }

        /// <summary> Get ou sets la valeur refere segment </summary>
        int KnitRowReferenceSegment { get; set; }

        /// <summary> Get ou sets le transfer row last knitcastoffloopsinking row </summary>
        int FirstTransferRow { get; set; }

        /// <summary> Get ou sets la LastKnitCastOffLoopSinkingRow </summary>
        int LastKnitCastOffLoopSinkingRow { get; set; }

        /// <summary> Get ou sets la valeur originale de FirstTransferRow </summary>
        int FirstTransferRowOrginal { get; set; }

        /// <summary> Get ou sets la valeur originale de LastKnitCastOffLoopSinkingRow </summary>
        int LastKnitCastOffLoopSinkingRowOrginal { get; set; }

        /// <summary> Get ou sets le flag indiquant si le prélavage peut se propager dans ce segment. </summary>
        bool IsNotMoveTransfer { get; set; }

        /// <summary> Get ou sets le flag indiquant si la modulborder est dans ce segment. </summary>
        bool HasJustIncludeRangeMarks1 { get; set; }

        /// <summary> Get ou sets le nombre de row connection no </summary>
        int CountConnectionNrs { get; set; }

        /// <summary> Get ou sets le flag indiquant si c'est un segment avec les knit rows referencées. </summary>
        bool IsConnectionSegment { get; set; }

        /// <summary> Get ou sets les information des segments (BegZone, EndZone, NormalZone) </summary>
        IList<int> ModulAreaTyp { get; set; }

        /// <summary> Get ou sets le tableau des indicateurs de connexion pour chaque row </summary>
        IList<byte> AConnect { get; set; }

        /// <summary> Get ou sets le flag indiquant la utilisation d'un cast off loop sinking row. </summary>
        bool IsSingleCastOffLoopSinkingRow { get; set; }

        /// <summary> Get ou sets le flag indiquant la utilisation d'un transfer row. </summary>
        bool IsSingleTransferRow { get; set; }

        #endregion

        /// <summary> Initialize de segment </summary>
        void Init();

        /// <summary> Determines le KwReference </summary>
        int GetKnitRowReference();

        /// <summary> Determines les first transfer row </summary>
        /// <param name="bOrginal"> Si orginalale première transfer row. </param>
        int GetFirstTransferRow(bool bOrginal);

        /// <summary> Determines les last knit cast off loop sinking row </summary>
        /// <param name="bOrginal"> Si orginalale dernière transfer row. </param>
        int GetLastKnitCastOffLoopSinkingRow(bool bOrginal);

        /// <summary> Determines les enable vectors </summary>
        bool[][] GetEnableVector();

        /// <summary> Determines les lignes conncetées </summary>
        /// <param name="nKRow"> Row index. </param>
        bool IsConnected(int nKRow);

        /// <summary> Determines les first lignes conncetées </summary>
        /// <param name="nKRow"> Row index. </param>
        bool IsConnectedFirstRow(int nKRow);
    }
}

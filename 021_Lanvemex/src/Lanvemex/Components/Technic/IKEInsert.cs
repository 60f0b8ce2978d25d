using System.Collections.Generic;
using System.Runtime.InteropServices;
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData.State;
using Lanvemex.Components.Data.PatternData.KnittingElement;
using Lanvemex.Components.Data.PatternData.PatternElement;
using Lanvemex.Components.Data.PatternData.Tables;

namespace Lanvemex.Components.Technic
{
    /// <summary> Interface de la classe KEInsert. </summary>
    [Guid("639AF344-EE6D-4C53-90E9-A21A4ECD3856")]
    public interface IKEInsert
    {
        #region propriétés de base
        /// <summary>Get ou set toutes les infos de la couleur de la ligne à insérer.</summary>
        ITableItemColor Color { get; set; }

        /// <summary>Get ou set la valeur de la longueur de maille à insérer.</summary>
        Key16? StitchLengthFront { get; set; }

        /// <summary>Get ou set la valeur de la longueur de maille arrière.</summary>
        Key16? StitchLengthRear { get; set; }

        /// <summary>Get ou set la valeur de la 2ème longueur de maille.</summary>
        Key16? StitchLengthSecondFront { get; set; }

        /// <summary>Get ou set la valeur de la 2ème longueur de maille arrière.</summary>
        Key16? StitchLengthSecondRear { get; set; }

        /// <summary>Get ou set l'entier indiquant de combien il faut décaler l'insertion de la deuxième maille et tous les suivantes en x.</summary>
        int OffsetMultipleInsert { get; set; }

        /// <summary>Get ou set comment faire le RC des lignes insérées.</summary>
        /// <remarks>Ne sert que si bIsTechnicMode = false.</remarks>
        int RackingPriority { get; set; }

        /// <summary>Get ou set la borne basse  de la zone à considérer lors du calcul du RC.</summary>
        /// <remarks> Ne sert que si bKeRacking = true.</remarks>
        int LowerBorderRowUid { get; set; }

        /// <summary>Get ou set la borne haute de la zone à considérer lors du calcul du RC.</summary>
        /// <remarks> Ne sert que si bKeRacking = true.</remarks>
        int UpperBorderRowUid { get; set; }

        /// <summary>Get ou set si le RC est relatif ou absolu.</summary>
        /// <remarks> Ne sert que si bKeRacking = true.</remarks>
        bool IsRelativeRacking { get; set; }

        /// <summary>Get ou set le flag indiquant l'opération (true: insérer le RC de La KE, false: insérer le RC courant).</summary>
        bool IsKeRacking { get; set; }

        /// <summary>Get ou set le mode d'insertion (true: technic, false: design).</summary>
        bool IsTechnicMode { get; set; }

        /// <summary>Chargement et insertion des données de contrôle du patternElement.</summary>
        bool DoInsertControlData { get; set; }
        // Whether transfers on tooth needles are allowed (the jacquard transition design allows them, as its jump positions count tooth needles).
        bool AllowTransferForToothNeedles { get; set; }

        /// <summary> Return la liste des maille insérées </summary>
        Position<int>[] InsertedList { get; }
        #endregion

        #region Ajouter Pour Need Colorisation

        /// <summary>Get ou set le flag indiquant si il faut prendre le mode de transparence en compte lors d'une insertion.</summary>
        /// <remarks> Si true cette flag change le comportement lors d'un write uniquement si il Color.TransparencyMode = 'T'.
        /// <p> Il est donc actif pour Need. </p>
        /// <p> !!!ATTENTION!!! ce flag rend inactif IFNotColor.</p>
        /// <p> de plus il change aussi le comportement de IsDestUnusedTakeSource</p>
        /// <p> si il est a false lors d'un write le Source.Color est copié sur la destination sans verification du Color.TransparencyMode</p></remarks>
        bool UseTransparency { get; set; }

        /// <summary>Get ou set le flag indiquant si il faut prendre la zone vide avec la couleur de la source ou la couleur de la destination.
        /// <p>si true on prend la couleur de la source si false c'est le contraire on prend la couleur de la destination</p></summary>
        /// <remarks> Ce flag ne s'utilise qu'avec UseRransparency = true. <para> Il n'est pas utiliosé pour Need </para></remarks>
        bool UseSrcColorOnEmpty { get; set; }

        /// <summary> Get ou set pour permettre ou empécher l'insertion du XY offset </summary>
        bool HasWriteXYSrcOffsetData { get; set; }
        #endregion

        /// <summary> Insert des lignes d'un KnittingElement dans l'état courant. </summary>
        /// <param name="ikeisData"> Le knitting element sous la forme d'un pointeur interface sur sa structure de données. </param>
        /// <param name="insertCount"> Le nombre d'insertions. </param>
        /// <param name="dataKindMask"> Le masque des KeControlDataKind à prendre en compte pour l'insertion.</param>
        void InsertTo(IKEIStruct ikeisData, int insertCount, NeedleDataKind dataKindMask);

        /// <summary> Insère une zone rectangulaire de maille d'un état dans un autre. </summary>
        /// <param name="srcStateData"> L'état des données source pour l'insertion. </param>
        /// <param name="destStateData"> L'état des données destination pour l'insertion. </param>
        /// <param name="xyFrom"> Le coin supérieur gauche de l'aire source. </param>
        /// <param name="xyTo">  Le coin supérieur gauche de l'aire destination. </param>
        /// <param name="spanLength"> La longueur de l'aire en maille. </param>
        /// <param name="insertCount"> Le nombre d'insertions. </param>
        /// <param name="dataKindMask"> Le masque des KeControlDataKind à prendre en compte pour l'insertion. </param>
        /// <param name="fromRightToLeft"> Le flag indiquant la direction de l'insertion. </param>
        /// <param name="bIdIgnoreNaNotSymbolNot">Ignore le status Symbol NotDefined no attribution der Symbole bei NaNot...</param>
        void InsertTo(IStateDataBase srcStateData, IStateDataBase destStateData, Position<int> xyFrom, Position<int> xyTo, int spanLength, int insertCount, NeedleDataKind dataKindMask, bool fromRightToLeft = false, bool bIdIgnoreNaNotSymbolNot = false);

        /// <summary> Mise à jour des flags de données dans les états après insertion. </summary>
        /// <param name="stateData"> L'état dans lequel mettre à jour les flags de données d'aiguilles.</param>
        void SetUsedFlagsForNeedleDatas(IStateDataBase stateData);

        /// <summary> Set UsedFlag zurücksetzen </summary>
        void ReSetUsedFlagsForNeedleDatas();

        /// <summary> Insère des données de contrôle d'une IRowData dans une autre. </summary>
        /// <param name="srcRowData"> La ligne source. </param>
        /// <param name="destRowData"> La ligne destination. </param>
        /// <param name="dataKinds"> Le tableau des genres de données à insérer. </param>
        /// <param name="forceWriting">
        ///     Le flag indiquant si l'écriture de la valeur doit être forcée, que ce soit avec la valeur par défaut,
        ///     n'importe où ou avec un marqueur. </param>
        /// <param name="bSetUsed"> Le flag indiquant si l'indicateur UAS doit être mis à 1 pour les valeurs écrites. </param>
        /// <param name="bSetNotCopiedCDKtoEmpty"> Le flag indiquant si l'indicateur UAS doit être mis à 1 pour les valeurs écrites.</param>
        /// <param name="copyVisualRow"> Le flag indiquant si les rows visiuelles doivent être copiés ou l'index number partagé pour les régions. </param>
        void InsertControlDataTo(ISimpleRowData srcRowData, IRowData destRowData, ControlDataKind[] dataKinds, bool forceWriting, bool bSetUsed = true, bool bSetNotCopiedCDKtoEmpty = false, bool copyVisualRow = false);

        /// <summary> Insère des données de contrôle d'une IStateData dans une autre. </summary>
        /// <param name="srcStateData"> L'état source. </param>
        /// <param name="destStateData"> L'état destination. </param>
        /// <param name="srcRow"> La ligne source. </param>
        /// <param name="destRow"> La ligne destination. </param>
        /// <param name="dataKinds"> Le tableau des genres de données à insérer. </param>
        /// <param name="forceWriting">
        ///     Le flag indiquant si l'écriture de la valeur doit être forcée, que ce soit avec la valeur par défaut,
        ///     n'importe où ou avec un marqueur. </param>
        /// <param name="bSetUsed"> Le flag indiquant si l'indicateur UAS doit être mis à 1 pour les valeurs écrites. </param>
        /// <param name="bSetNotCopiedCDKtoEmpty"> Le flag indiquant si l'indicateur UAS doit être mis à 1 pour les valeurs écrites.</param>
        /// <param name="copyVisualRow"> Le flag indiquant si les rows visiuelles doivent être copiés ou l'index number partagé pour les régions. </param>
        void InsertControlDataTo(IStateDataBase srcStateData, IStateDataBase destStateData, int srcRow, int destRow, ControlDataKind[] dataKinds, bool forceWriting, bool bSetUsed = true, bool bSetNotCopiedCDKtoEmpty = false, bool copyVisualRow = false);

        /// <summary> Remplace une zone des données de maille de patternData ou designStateData par des valeurs vides ou par défaut. </summary>
        /// <param name="rowData"> La row ciblée par la substitution des valeurs. </param>
        /// <param name="nxFrom"> La position de la première colonne ciblée par la substitution des valeurs. </param>
        /// <param name="nCount"> Le nombre d'aiguille ciblées par la substitution des valeurs. </param>
        /// <param name="dataKindMask"> Le différentiateur des types de données qui doivent être remplacées par des données vides ou par défaut dans cette zone. </param>
        /// <param name="defaultData"> La valeur par défaut avec laquelle remplacer les données existantes dans la zone de maille cible, GNINS => DefiningStructure. </param>
        /// <param name="bEmpty"> Le flag nommant la valeur qui doit être attribuée aux données de maille sélectionnées. Bit = True => Valeur vide ; Bit = False => Valeur par défaut. </param>
        void ClearContent(IRowData rowData, int nxFrom, int nCount, NeedleDataKind dataKindMask, IDefaultNeedleData defaultData, bool bEmpty);

        /// <summary> determine une plage de Rows à partir d'un rowId et d'un rowType. </summary>
        IEnumerable<IRowData> GetVisRowRange(IStateDataBase stateData, uint rowId, RowDataType rowType, out int lastRowIndex);

        /// <summary> determine une plage de Rows à partir d'un rowId et d'un rowType. </summary>
        IEnumerable<IRowData> GetVisRowRange(IStateDataBase stateData, int visualRow, RowDataType rowType, out int lastRowIndex);

        /// <summary> Cacule multiples infos de rows ou you sont stockés les rackingValues. </summary>
        /// <param name="rowDataList"> Une énumérable de knit IRowData. </param>   
        /// <param name="stateData"> L'état des données courant. </param>  
        /// <returns> Une énumérable de IRowInfoData. </returns>
        IEnumerable<IRowInfoData> CalculateKeRowInfoDataI(IEnumerable<IRowData> rowDataList, IStateDataBase stateData);

        /// <summary> Cacule infos de rows ou you sont stockés les rackingValues. </summary>
        /// <param name="iRowData"> La row state. </param>   
        /// <param name="stateData"> L'état des données courant. </param>  
        /// <returns> Un IRowInfoData. </returns>
        IRowInfoData GetRowInfoDataI(IRowData iRowData, IStateDataBase stateData);
    }
}

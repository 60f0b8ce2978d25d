using Lanvemex.Components.Data.PatternData.KnittingElement;
using Lanvemex.Components.Data.PatternData.State;

namespace Lanvemex.Components.Technic
{
    /// <summary> Une interface pour la classe </summary>
    public interface IPerformInsertFromKAData
    {
        #region get et set

        /// <summary> Get ou sets le knitting arrangement element </summary> 
        IKnittingElementData IKA { get; set; }

        /// <summary> Get ou sets le row de référence </summary> 
        IRowData KnitRowReferenceKa { get; set; }

        /// <summary> Get ou sets la valeur positionFrom </summary> 
        int PositionFromKa { get; set; }

        /// <summary> Get ou sets le visual row index </summary>
        int VisualRow { get; set; }

        /// <summary> Get ou sets le injecté kunstrick element data </summary>
        IKeData KeData { get; set; }

        /// <summary> Get ou sets le color lut </summary>
        IColorLut[][] ModulColorLut { get; set; }

        /// <summary> Get ou sets le module color count </summary>
        int ColorCount { get; set; }

        /// <summary> Get ou sets les data de destination </summary>
        IStateDataBase DestState { get; set; }

        /// <summary> Get ou sets le visual row destination </summary>
        IRowData DestKnitRow { get; set; }

        /// <summary> Get ou sets la valeur PositionTo </summary>
        int PositionTo { get; set; }

        /// <summary> Get ou sets la longeur </summary>
        int Length { get; set; }

        /// <summary> Get ou sets le module number </summary>
        int ModulNr { get; set; }

        /// <summary> Get ou sets la valeur de x offset </summary>
        ushort XOffset { get; set; }

        /// <summary> Get ou sets le cycle counter </summary>
        int Count { get; set; }

        /// <summary> Get ou sets la valeur OffsetMultipleInsert </summary>
        int OffsetMultipleInsert { get; set; }

        /// <summary> Get ou sets le masque d'insertion en tenant compte des modul border </summary>
        int InsertFromMAMask { get; set; }

        /// <summary> Get ou sets la matrice des flags enable </summary>
        bool[][] PBEnablePosition { get; set; }

        #endregion
    }
}
